using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;
using Newtonsoft.Json;
using DBUtility;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// Base of the back-office controllers. The signed-in user's database, edition and ids are read
    /// from the session (keys DBName, EditionName, LoginId, loginName, LoginUserID, IsFzLimit), and a
    /// request value of the same name stands in for DBName, EditionName and LoginId when the session has none.
    /// The session's user is filled once from the Belrator_User row of the request's LoginId (OnActionExecuting).
    /// </summary>
    public class BaseController : Controller
    {
        protected JsonHelper DataToJson = new JsonHelper();
        protected string Error;

        object SessionValue(string key) { return Session == null ? null : Session[key]; }
        string Value(string key) { return Convert.ToString(SessionValue(key) ?? Request[key]); }

        protected string DBName { get { return Value("DBName"); } }
        protected string EditionName { get { return Value("EditionName"); } }
        protected string LoginId { get { return Value("LoginId"); } }
        protected string LoginName { get { return Convert.ToString(SessionValue("loginName")); } }
        protected string LoginOrDog { get { return Convert.ToString(SessionValue("LoginId")); } }
        protected object LoginUserID { get { return SessionValue("LoginUserID"); } }
        protected string UploadVedioPath { get { return "~/upload"; } }
        protected string SuccessMessage { get { return Common.Constant.SuncessMessage; } }
        protected string FailMessage { get { return Common.Constant.FailMessage; } }

        /// <summary>
        /// Once a session, the user the request's LoginId names, from that user's Belrator_User row in DBName:
        /// LoginId, loginName, LoginUserID (Num) and IsAdmin (1 for SysType 8, the administrator; never from the
        /// request). No table holds RightsGroupID or IsFzLimit: they stay unset. A database that can't be reached
        /// leaves the session as it is.
        /// </summary>
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            string loginId = Request["LoginId"];
            if (Session != null && Session["LoginId"] == null && !string.IsNullOrEmpty(loginId) && !string.IsNullOrEmpty(DBName))
            {
                try
                {
                    DataTable user = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetLoginUser(loginId, DBName);
                    if (user.Rows.Count > 0)
                    {
                        Session["LoginId"] = Convert.ToString(user.Rows[0]["LoginID"]);
                        Session["loginName"] = Convert.ToString(user.Rows[0]["LoginName"]);
                        Session["LoginUserID"] = user.Rows[0]["Num"];
                        Session["IsAdmin"] = Convert.ToString(user.Rows[0]["SysType"]) == "8" ? 1 : 0;
                    }
                }
                catch (SqlException) { }
            }
            base.OnActionExecuting(filterContext);
        }

        protected bool IsFzLimit() { return Convert.ToInt32(SessionValue("IsFzLimit")) == 1; }
        protected string GetQueryStringValue(string name) { return Request.QueryString[name]; }
        protected JsonResult JsonResult(object data) { return Json(data, JsonRequestBehavior.AllowGet); }
        protected ActionResult ApiOutJson(object result) { return result as ActionResult ?? Content(Convert.ToString(result)); }
        protected ActionResult ContentResult(string status, string message) { return Content(JsonConvert.SerializeObject(new { status, message })); }
        protected ActionResult OMSString(object result) { return Content(result is Exception ? ((Exception)result).Message : Convert.ToString(result)); }
        protected ActionResult Hasok(string message) { return Content(message); }
        protected ActionResult LargeJson(string json) { return Content(json, "application/json"); }
    }
}
