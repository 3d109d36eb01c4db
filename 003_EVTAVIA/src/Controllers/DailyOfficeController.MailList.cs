/*
 * Serves mail records from the oms_mail table to a paged grid as JSON, and opens an edit view for
 * one mail. GetMailList builds an optional filter from the signed-in user's PersonID and appends
 * it to a base query. It fetches one page ordered by SendTime descending and pairs it with a total
 * row count taken from the same unpaged query. EditMailList only hands the MailID query-string
 * value to its view.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using DBUtility;
using DBManager = DBUtility.DBManager;
using WLZTBLL.工作台;

namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        #region 邮件发送DailyMailController
        /// <summary>
        /// 邮件发送
        /// </summary>
        /// <param name="page">当前页码</param>
        /// <param name="pagesize">每页多少条数据</param>
        public ActionResult GetMailList(int page, int pagesize)
        {
            try
            {
                string personID = "";
                string sqlWhere = "";
                #region 条件
                // The filter applies only when PersonID is non-empty and not 2928; otherwise
                // sqlWhere stays empty and paging covers every row of oms_mail.
                if (((UserInfo.PersonID != null) && (UserInfo.PersonID != "")) && (UserInfo.PersonID != "2928"))
                {
                    // Doubles each single quote so that a quote in the ID stays inside the quoted
                    // literals it is spliced into, e.g. O'Neil becomes O''Neil.
                    string theUserID = UserInfo.PersonID.Replace("'", "''");
                    // A row matches when its personID is one of three fixed values or the user's
                    // own, when the user's ID occurs anywhere in SolveGroup, SolveSpare or
                    // SolveGroupSpare, or when the user added the row. CHARINDEX > 0 is a
                    // substring test, so ID 12 also matches a list holding 123.
                    string[] tempArr = new string[] { "and (personID = '3196' or  personID = '",
                                                             theUserID,
                                                             "' or  personID = '2192' ",
                                                             "or  personID = '",
                                                             theUserID,
                                                             "' ",
                                                             "or  personID = '2943'",
                                                             "or CHARINDEX('",
                                                             theUserID,
                                                             "',`SolveGroup`)>0 ",
                                                             "or CHARINDEX('",
                                                             theUserID,
                                                             "',`SolveSpare`)>0 ",
                                                             "or CHARINDEX('",
                                                             theUserID,
                                                             "',`SolveGroupSpare`)>0 ",
                                                             "or  addpersonID = '",
                                                             theUserID,
                                                             "')" };
                    sqlWhere = String.Concat(tempArr);
                }
                #endregion


                // IFNULL turns null columns into empty strings for the client. The "where 1=1"
                // lets sqlWhere begin with "and" whether or not it is empty.
                string Sql = "SELECT " +
                    "IFNULL(MailTitle,'') AS MailTitle,IFNULL(MailID,'') AS MailID,IFNULL(SolveResultRemark,'') AS SolveResultRemark," +
                    " IFNULL(MailToUserName,'') AS MailToUserName,IFNULL(MailMemo,'') AS MailMemo,IFNULL(ReceiveTime,'') AS ReceiveTime," +
                    "IFNULL(Addpersonid ,'') AS Addpersonid,IFNULL(Addpersonname ,'') AS Addpersonname,IFNULL(SendTime,'') AS SendTime " +
                    "FROM oms_mail  where 1=1 " + sqlWhere + "";


                var dt = DBManager.SQLDBManger.getDbHelper(DBName).Query(DbHelperSQL.GetPageSql(Sql, "SendTime desc", pagesize, page, 3)).Tables[0].DistinctTable();
                AjaxTableResult<object> result = new AjaxTableResult<object>();
                result.dTable = dt;
                result.Result = true;

                // Total is the row count of the unpaged query, so the grid can compute its page
                // count. A null first cell becomes "", and Convert.ToInt32 then throws a
                // FormatException, which the catch below returns.
                result.Total = Convert.ToInt32(DBManager.SQLDBManger.getDbHelper(DBName).GetFirstCell(DbHelperSQL.GetFindRecordCountSql("oms_mail", Sql)) ?? "");
                // The result is serialized to a string before Json wraps it, so the client
                // receives a JSON string that it must parse a second time.
                return Json(Newtonsoft.Json.JsonConvert.SerializeObject(result));
            }
            catch (Exception ex)
            {
                #region 异常
                // Any failure returns the serialized exception through the same channel, in place
                // of the grid result.
                return Json(Newtonsoft.Json.JsonConvert.SerializeObject(ex));
                #endregion
            }
        }

        /// <summary>
        /// 编辑邮件
        /// </summary>
        public System.Web.Mvc.ViewResult EditMailList()
        {
            // Passed on unchanged; it is null when the query string has no MailID.
            ViewBag.MailID = Request.QueryString["MailID"];
            return View();
        }
        #endregion
    }
}
