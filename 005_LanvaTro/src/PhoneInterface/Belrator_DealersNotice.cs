using System.Data;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 经销商公告: 期间内发给全部人或发给该经销商登录号的公告
    /// </summary>
    public class Belrator_DealersNotice
    {
        public DataTable GetDealersNotice(string LoginID_, string BeginDate, string EndDate, string DbName)
        {
            return Table(DbName, "select n.NoticeID_ NoticeID,n.NoticeTitle,n.Content,n.Time,n.EmployeeID,n.EmployeeName from Belrator_ManageNotice n where n.Time>=@BeginDate and n.Time<=@EndDate"
                + " and (isnull(n.ReciveID,'')='' or exists(select 1 from Belrator_ManageNotice_Pigeon g where g.NoticeID=n.NoticeID_ and g.IsDeleted=0 and g.PigeonLoginID=@LoginID)) order by n.Time desc",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@LoginID", LoginID_));
        }
    }
}
