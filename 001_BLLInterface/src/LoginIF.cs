/*
 * Checks a login and changes a password through one BasePhoneInterface made per LoginIF instance.
 * No EditionName is taken, so the same interface serves every edition.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 手机登录与改密码 (Belrator_User)
    /// </summary>
    public class LoginIF
    {
        private readonly BasePhoneInterface dal = new BasePhoneInterface();

        public bool GetLogin(string DbName, string LoginID, string PassWord)
        {
            return dal.GetLogin(DbName, LoginID, PassWord);
        }

        public string UpdatePassword(string DbName, string LoginID, string OldPassWord, string NewPassWord)
        {
            // The string result is returned without being read.
            return dal.UpdatePassword(DbName, LoginID, OldPassWord, NewPassWord);
        }
    }
}
