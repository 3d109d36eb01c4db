/*
 * Lists the notices within a date range that a given dealer login may see, newest first, as one
 * DataTable.
 */
using System.Data;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 经销商公告: 期间内不指定接收人或接收人 (Belrator_NoticeReciveUser) 中有该经销商登录号的公告
    /// </summary>
    public class Belrator_DealersNotice
    {
        public DataTable GetDealersNotice(string LoginID_, string BeginDate, string EndDate, string DbName)
        {
            // Both date bounds are inclusive, and NoticeID_ is returned under the name NoticeID.
            return Table(DbName, "select n.NoticeID_ NoticeID,n.NoticeTitle,n.Content,n.Time,n.EmployeeID,n.EmployeeName from Belrator_ManageNotice n where n.Time>=@BeginDate and n.Time<=@EndDate"
                + " and (not exists(select 1 from Belrator_NoticeReciveUser r where r.NoticeID=n.NoticeID_) or exists(select 1 from Belrator_NoticeReciveUser r where r.NoticeID=n.NoticeID_ and r.ReciveID=@LoginID)) order by n.Time desc",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@LoginID", LoginID_));
        }
    }
}
