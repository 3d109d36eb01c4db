/*
 * Two daily-office actions for the signed-in user: one marks every assistant notice addressed to
 * that user as read and then renders the default view; the other returns the active users of the
 * same system, minus that user, as JSON with a total count.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using WlgjCommon.Encoder;
using DBManager = DBUtility.DBManager;
using Model;
using EVTAVIA;
using EVTAVIA.Controllers;

namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        /// <summary>
        /// 更新信息提示为已读
        /// </summary>
        /// <returns></returns>
        public ViewResult UpdateNotificationMessage() {
            dynamic result = DbHelper.ExecuteDataTable(DBName, new CommandInfo(string.Format("update Daily_Office_Assistant set IsRead=1  where  To_User={0}", LoginId)));
            return View();
        }

        public ActionResult GetReciveUser()
        {
            try
            {
                DataTable users = DBManager.SQLDBManger.getDbHelper(DBName).Query("select UserName,UserListId from T_UserList WHERE SystemSign ='TMS' AND State = 1 AND DeleteMark=0  AND UserListId<>" + LoginId).Tables[0];
                AjaxTableResult<object> awater = new AjaxTableResult<object>();
                awater.dTable = users;
                awater.Result = true;
                // Total comes from a second query with the same filter, so it matches the listed
                // rows only if the table is unchanged between the two queries.
                awater.Total = (int)DBManager.SQLDBManger.getDbHelper(DBName).GetFirstCell("select count(1) from T_UserList WHERE SystemSign ='TMS' AND State = 1 AND DeleteMark=0  AND UserListId<>" + LoginId);
                return LargeJson(awater.ToJson());
            }
            catch (Exception ex)
            {
                // On any failure the response is just the exception message as JSON, without the
                // Result flag or a table.
                return Json(ex.Message, JsonRequestBehavior.AllowGet);
            }
        }
}
}
