using DBUtility.PhoneInterface;
using System.Data.SqlClient;
namespace BLL.Interface
{
    /// <summary>
    /// 经销商登陆
    /// </summary>
    public class DealersLoginIFBLL
    {
        public DealersLoginIFBLL() { }
        #region 经销商修改密码

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="DbName">账套名称</param>
        /// <param name="EditionName">版本名称</param>
        /// <param name="userid">用户名</param>
        /// <param name="oldpwd">旧密码</param>
        /// <param name="newpwd">新密码</param>
        /// <returns></returns>
        public string UpdatePassword(string DbName,string EditionName, string userid, string oldpwd, string newpwd)
        {
            // The old and new passwords go to the edition's data layer as given. The returned
            // string comes straight from that layer.
            return PhoneInterfaceManger.getPhoneInterfaceVersion( EditionName).UpdateDelarsPassword(DbName, userid, oldpwd, newpwd);

 
                
        }
        #endregion

        #region 经销商登陆
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="UserID"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public bool GetLogin(string DbName, string EditionName, string UserID, string PassWord)
        {
            
            // True only when the edition's data layer accepts the credentials. This layer adds no
            // checks.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetDelarsLogin(DbName, UserID, PassWord);

        }
        #endregion
    }
}
