/*
 * Delegates the in-progress check to the implementation that
 * PhoneInterfaceManger.getPhoneInterfaceVersion picks for the edition, passing DbName, KTypeID_
 * and Time through unchanged.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 盘点是不是有进行中的盘点
    /// </summary>
    public class GetStockPDState
    {
        public GetStockPDState()
        {
        }
        /// <summary>
        /// 盘点是不是有进行中的盘点
        /// </summary>
        public bool StockPDState(string DbName,string EditionName,string KTypeID_,string Time)
        {
            // The manager is resolved again on each call, so EditionName alone decides which
            // implementation answers.
            PhoneInterfaceManger phoneInterfaceManger = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return phoneInterfaceManger.StockPDState(DbName, KTypeID_, Time);
        }
    }
}
