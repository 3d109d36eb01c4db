/*
 * Serves the user-right list and phone IMIE management screens as MVC actions. The view actions
 * only render pages. Each data action gets a version-specific handler from
 * WEBEditionNameManger.getPhoneInterfaceVersion(EditionName) and passes it DBName. It then returns
 * either a serialized AjaxTableResult or a success or fail message.
 */
using System;
using System.Data;
using System.Web.Mvc;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DBUtility.WEBEditionName;
using System.Web;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 日常办公控制器。
    /// </summary>
    public partial class DailyOfficeController : BaseController
    {

        /// <summary>
        /// 用户权限列表
        /// </summary>
        /// <returns></returns>
        public ActionResult UserRightList()
        {
            return View();
        }

        /// <summary>
        /// 用户权限列表数据
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public ActionResult GetUserRightList(int page, int pagesize)
        {
            try
            {
                // iCount starts at zero and is passed by ref so GetData can report the overall row
                // count. That count becomes Total instead of the rows on this page.
                int iCount = 0;
                DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetData(page, pagesize, ref iCount, LoginId, DBName);
                AjaxTableResult<object> result = new AjaxTableResult<object>();
                result.dTable = dt;
                result.Result = true;
                result.Total = iCount;
                // The result is serialized to a string first and then wrapped by Json, so the
                // client receives a JSON string it must parse a second time.
                return this.Json(JsonConvert.SerializeObject(result));
            }
            catch (Exception ex)
            {
                // On any exception the exception object itself is serialized and returned in place
                // of a result, so it carries no Result or Total fields.
                return this.Json(JsonConvert.SerializeObject(ex));
            }
        }

        /// <summary>
        /// 推送管理
        /// </summary>
        /// <returns></returns>
        public ActionResult PushManget()
        {
            return View();
        }

        /// <summary>
        /// 获取手机序列号的数据
        /// </summary>
        /// <returns></returns>
        public ActionResult GetPhoneSerialNNumber()
        {
            DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetPhoneSerialNNumber(DBName);
            AjaxTableResult<object> result = new AjaxTableResult<object>();
            result.dTable = dt;
            result.Result = true;
            // No paging here, so Total is simply the number of rows returned.
            result.Total = dt.Rows.Count;
            return this.Json(JsonConvert.SerializeObject(result));
        }

        /// <summary>
        /// 绑定或者解除绑定手机的IMIE
        /// </summary>
        /// <param name="IMIE"></param>
        /// <returns></returns>
        public ActionResult BinOrRelPhoneImie(string IMIE,string TYPE,string Deleted)
        {
            // The handler's boolean outcome chooses between SuccessMessage and FailMessage.
            return WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).BinOrRelPhoneImie(DBName, IMIE, Deleted) ? this.Json(SuccessMessage) : this.Json(FailMessage);
        }

        /// <summary>
        /// 删除手机IMIE
        /// </summary>
        /// <param name="IMIE"></param>
        /// <returns></returns>
        public ActionResult DelPhoneIMIE(string IMIE)
        {
            // The handler's boolean outcome chooses the reply message here as well.
            return WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).DelPhoneIMIE(DBName, IMIE) ? this.Json(SuccessMessage) : this.Json(FailMessage);
        }
    }
}
