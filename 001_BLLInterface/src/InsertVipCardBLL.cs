/*
 * Adds a member card through the phone interface picked by EditionName.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 新增会员卡
    /// </summary>
    public class InsertVipCardBLL
    {
        /// <summary>新增成功返回 true</summary>
        public bool InsertVipCard(string DbName, string EditionName, Model.JsonClass.InsertVip model)
        {
            // A count of 0 or less from the interface becomes false.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).InsertVipCard(DbName, model) > 0;
        }
    }
}
