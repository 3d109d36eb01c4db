/*
 * Records where a bill was dispatched through the phone interface for EditionName, and wraps the
 * outcome in a BillPosting.GraspBillDlyAccount.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 提交单据配送数据
    /// </summary>
    public class SubmitBill
    {
        /// <summary>
        /// 记下配送的地点、经纬度与说明; Success "1" 为已记下, "100" 为未记下
        /// </summary>
        public BillPosting.GraspBillDlyAccount SubmitDispatchBill(string EditionName, string DbName, string LoginID, string LoginName, string BillType, string BillID, string BTypeID,
            string BillDate, string BillCode, string Address, string Longitude, string Latitude, string Comment)
        {
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // A count above 0 counts as recorded; 0 or a negative value counts as not recorded.
            bool ok = ZHB.SubmitDispatchBill(DbName, LoginID, LoginName, BillType, BillID, BTypeID, BillDate, BillCode, Address, Longitude, Latitude, Comment) > 0;
            // MsgType and Detail echo BillType and BillCode back whatever the outcome.
            return new BillPosting.GraspBillDlyAccount { Success = ok ? "1" : "100", MsgType = BillType, Detail = BillCode };
        }
    }
}
