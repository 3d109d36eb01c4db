using System.Data;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 财贸版 (CMBV145 起): 审核人在 [AuditDetail-E], 审核用 PR_CMQuery、PR_CMAuditing、PR_CMUnAuditing
    /// </summary>
    public class CMBPhoneInterface : BasePhoneInterface
    {
        /// <summary>The CMB editions keep each customer's receivable and payable on BType</summary>
        protected override string ArApTotal { get { return "(select TypeID as BTypeID,ARTotal,APTotal from BType where Sonnum=0)"; } }
        protected override string PPy { get { return "NamePy"; } }
        protected override string PBar { get { return "BarCode"; } }

        public override bool GetIfAudit(string DbName, string ETypeID_)
        {
            return Any(DbName, "select count(1) from [AuditDetail-E] where EtypeID=@e", P("@e", ETypeID_));
        }

        /// <summary>待我审核的单据, 多返回 BillIndexType</summary>
        public override DataTable IsNoApproved(string DbName, string STypeID_, string editionname, string OperatorId, string StartDate, string EndDate, string BillCode, string billtypeid, string Comment, string AudState)
        {
            return Table(DbName, "exec PR_CMQuery @STypeID_,@OperatorId,@StartDate,@EndDate,@BillCode,@BillType,@Comment,@AudState",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@StartDate", StartDate), P("@EndDate", EndDate), P("@BillCode", BillCode), P("@BillType", billtypeid),
                P("@Comment", Comment), P("@AudState", AudState));
        }

        public override bool GetReview(string DbName, string STypeID_, string OperatorId, string nBillID, string AudStat, string AudExplain, string billtypeid, string strReturnBillCode)
        {
            return Exec(DbName, "exec PR_CMAuditing @STypeID_,@OperatorId,@BillID,@AudStat,@AudExplain,@BillType,@ReturnBillCode",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@BillID", nBillID), P("@AudStat", AudStat), P("@AudExplain", AudExplain), P("@BillType", billtypeid),
                P("@ReturnBillCode", strReturnBillCode)) != 0;
        }

        public override bool IsAudit(string DbName, string STypeID_, string OperatorId, string BillNumberId, string billtypeid)
        {
            return Exec(DbName, "exec PR_CMUnAuditing @STypeID_,@OperatorId,@BillID,@BillType",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@BillID", BillNumberId), P("@BillType", billtypeid)) != 0;
        }
    }
}
