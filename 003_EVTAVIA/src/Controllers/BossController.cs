/*
 * Serves a report page and its JSON data: BossOneTable copies request values into ViewBag for the
 * view, and GetData returns the report rows for the same values. GetData checks the request in
 * order (title present and numeric, username matching a value looked up by title, hardware
 * matching CodeWordCheck), maps "type" to a date range, then converts the report table to JSON.
 * Any failed check returns the plain text "0".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.Mvc;
using DBUtility.DBManager;
using DBUtility.WEBEditionName;
using DBUtility;
using Model;
using BLL;

namespace EVTAVIA.Controllers
{
    public class BossController : Controller
    {
        /// <summary>
        /// One JsonHelper shared by all actions of this controller instance, used only to turn the
        /// report DataTable into JSON text.
        /// </summary>
        JsonHelper DataToJson = new JsonHelper();

        public BossController() { }


        //报表1
        public ViewResult BossOneTable()
        {
            // Values are passed through unchanged so the view can send them back to GetData.
            ViewBag.username = Request["username"];
            ViewBag.compid = Request["compid"];
            ViewBag.com = Request["com"];
            ViewBag.rolename = Request["rolename"];
            ViewBag.title = Request["title"];
            ViewBag.username = Request["username"];
            ViewBag.hardware = Request["hardware"];
            return View();
        }



        #region Json数据处理
        /// <summary>
        /// 报表1
        /// </summary>
        public ActionResult GetData()
        {
            try
            {
                // A missing title stops the request before any database access.
                if (string.IsNullOrEmpty(Request["title"]))
                {
                    return Content("0");
                }

                string uif = Request["username"];
                string compid = Request["compid"];
                string com = Request["com"];
                string rolename = Request["rolename"];
                string title = Request["title"];
                string username = Request["username"];
                string hardware = Request["hardware"];

                long comid;
                // The parse keeps the title numeric before it is joined into the SQL text below;
                // "12a" returns "0".
                if (!long.TryParse(title, NumberStyles.Integer, CultureInfo.InvariantCulture, out comid))
                {
                    return Content("0");
                }

                // The database helper is chosen by the username value, and the first cell of the
                // result is read as text.
                string wcomid = SQLDBManger.getDbHelper(uif).GetFirstCell("select wcomid from t_department_j where name='sellerel' and comid=" + title).ToString().Trim();
                // The expected username is wcomid with "1" appended, so wcomid "AB" requires
                // username "ab1" in any letter case.
                string com1 = (wcomid == "" ? "0" : wcomid + "1");
                if (username.ToUpper() != com1.ToUpper())
                {
                    return Content("0");
                }
                // The hardware value must equal the one CodeWordCheck gives for this username.
                if (hardware != CodeWordCheck.getHardWare(uif))
                {
                    return Content("0");
                }

                string s = Request["type"];
                string date;
                string date2 = "";
                string s2 = s;
                // Type "0" gives yesterday to yesterday, "1" 30 days ago to today, "2" 90 days ago
                // to today, and any other value today only.
                switch (s2)
                {
                    case "0":
                        date = DateTime.Parse(DateTime.Now.ToString()).AddDays(-1.0).ToString("yyyy-MM-dd");
                        date2 = DateTime.Parse(DateTime.Now.ToString()).AddDays(-1.0).ToString("yyyy-MM-dd");
                        break;
                    case "1":
                        date = DateTime.Parse(DateTime.Now.ToString()).AddDays(-30.0).ToString("yyyy-MM-dd");
                        date2 = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                        break;
                    case "2":
                        date = DateTime.Parse(DateTime.Now.ToString()).AddDays(-90.0).ToString("yyyy-MM-dd");
                        date2 = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                        break;
                    default:
                        date = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                        date2 = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                        break;
                }
                DataTable table = WEBEditionNameManger.getPhoneInterfaceVersion(Request["compid"]).GetBossOneTable(date, date2, Request["com"], Request["rolename"], Request["username"]);
                return Content(DataToJson.ToJson(table));
            }
            catch (Exception exception)
            {
                // Errors go back as their message text instead of JSON.
                return Content(exception.Message);
            }
        }
        #endregion





    }
}
