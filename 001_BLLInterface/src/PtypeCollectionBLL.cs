/*
 * Adds, clears and reads a user's favourite products through the phone interface picked by
 * EditionName on every call.
 */
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 商品收藏 (Belrator_PtypeCollection)
    /// </summary>
    public class PtypeCollectionBLL
    {
        public bool AddBelrator_PtypeCollection(string DbName, string EditionName, Model.JsonClass.Belrator_PtypeCollectionEntity model)
        {
            // Takes one entity, and that entity holds one Ptypeid_, so each favourite product goes
            // through its own call.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).AddBelrator_PtypeCollection(DbName, model);
        }

        /// <summary>删除该用户的全部收藏</summary>
        public bool DeleteBelrator_PtypeCollection(string DbName, string EditionName, string LoginId)
        {
            // Only LoginId selects what is removed; no product ID is passed.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).DeleteBelrator_PtypeCollection(DbName, LoginId);
        }

        /// <summary>该用户的收藏; Type 为 "ALL" 时取全部, strWhere 为附加条件</summary>
        public DataTable GetPtypeCollection(string DbName, string EditionName, string Type, string LoginId, string strWhere)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetPtypeCollection(DbName, LoginId, strWhere);
        }
    }
}
