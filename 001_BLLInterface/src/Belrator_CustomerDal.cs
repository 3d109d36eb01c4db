/*
 * Passes visit requests to the phone interface that PhoneInterfaceManger.getPhoneInterfaceVersion
 * picks for the EditionName argument, and it picks that interface again on every call. Each method
 * drops EditionName, hands its other arguments on in the same order and returns whatever that
 * interface returns.
 */
using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 拜访: 新增拜访、今日待拜访客户、无法拜访 (跳店)
    /// </summary>
    public class Belrator_CustomerDal
    {
        /// <summary>
        /// Visitplan is handed to the interface as the same list reference without being read here,
        /// and IsHighModle goes with it as a plain string.
        /// </summary>
        public bool AddBTypeVisit(string DbName, string EditionName, string BillDate, string EndDate, string PlanDate, string BillNumberID, string UserID, string UserName, List<Model.JsonClass.VisitPlan> Visitplan, string IsHighModle)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).AddBTypeVisit(DbName, BillDate, EndDate, PlanDate, BillNumberID, UserID, UserName, Visitplan, IsHighModle);
        }

        public DataTable GetWeiBTypeVisitList(string DbName, string EditionName, string LoginID, string ConditionType, string Condition, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetWeiBTypeVisitList(DbName, LoginID, ConditionType, Condition, CountNub);
        }

        public bool GetVisitNotSign(string DbName, string EditionName, string LoginID, string BillID, string BTypeID, string LodeID, string ReasonID, string Comment, string Reason)
        {
            // The interface's bool is returned as is, and the reason and comment strings are not
            // checked here.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetVisitNotSign(DbName, LoginID, BillID, BTypeID, LodeID, ReasonID, Comment, Reason);
        }
    }
}
