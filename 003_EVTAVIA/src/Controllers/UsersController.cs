/*
 * Serves the admin-user pages and their Ajax JSON endpoints. The view actions return their default
 * views with no model. The Ajax actions fill an AjaxResult or AjaxListResult, serialize it with
 * JsonConvertHelper and send it through LargeJson from BaseController. GetAdminList builds twenty
 * admin records in memory and pages them, while EditAdmin and CancelAdmin make no changes and
 * always report failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using Model;
using ClassLibraryMD;

namespace EVTAVIA.Controllers
{
    public class UsersController : BaseController
    {

        #region Views

        public ActionResult Index()
        {
            return View();
        }

        public ViewResult AdminList()
        {
            return View();
        }

        /// <summary>
        /// The id defaults to -1 when the request has none; it is not passed to the view.
        /// </summary>
        public ViewResult AdminEdit(int id = -1)
        {
            return View();
        }

        public ViewResult AdminEditByRights(int id = -1)
        {
            return View();
        }

        #endregion


        #region Data transfer objects

        /// <summary>
        /// Row shape serialized in the admin list JSON.
        /// </summary>
        public class admin
        {
            /// <summary>
            /// 真实姓名
            /// </summary>
            public string realname { get; set; }
            /// <summary>
            /// 性别
            /// </summary>
            public string sex { set; get; }
            /// <summary>
            /// 账号
            /// </summary>
            public string account { set; get; }
            /// <summary>
            /// 部门
            /// </summary>
            public string dept { set; get; }
            /// <summary>
            /// 状态 1 表示正常，0 表示离职
            /// </summary>
            public int status { set; get; }
            public int id { set; get; }
        }
        #endregion

        #region Ajax

        public ActionResult GetAdminList(int pagesize, int page)
        {
            AjaxListResult<admin> jsonResult = new AjaxListResult<admin>();
            //进行数据处理
            List<admin> all = new List<admin>();
            // Ids run 100 to 119: even ids get sex 男 and status 1, odd ids get 女 and status 0.
            for (int i = 100; i < 120; i++)
            {
                all.Add(new admin { realname = "姓名" + i, sex = i % 2 == 0 ? "男" : "女", account = "账号" + i, dept = "部门" + i, id = i, status = (i + 1) % 2 });
            }

            // Page is used as the count of records to skip, so page=5, pagesize=10 returns ids 105
            // to 114.
            jsonResult.List = all.Skip<admin>(page).Take<admin>(pagesize).ToList<admin>();
            jsonResult.Result = true;
            // Total is the full count of 20, not the size of the returned page.
            jsonResult.Total = all.Count();

            return LargeJson(JsonConvertHelper.SerializeObject(jsonResult));
        }

        /// <summary>
        /// 更新一个管理员信息
        /// </summary>
        /// <returns></returns>
        public ActionResult EditAdmin()
        {
            AjaxResult jsonResult = new AjaxResult();
            // Code 4 with Result false tells the client the update failed.
            jsonResult.Code = 4;
            jsonResult.Message = "未知的错误类型";
            jsonResult.Result = false;
            return LargeJson(JsonConvertHelper.SerializeObject(jsonResult));
        }


        /// <summary>
        /// 获取实体，用于填充表单
        /// </summary>
        /// <returns></returns>
        public ActionResult GetAdminModel()
        {
            // Serializes a fixed string, so the client receives a JSON string rather than an admin
            // object.
            return LargeJson(JsonConvertHelper.SerializeObject("JsonResult"));
        }

        /// <summary>
        /// 删除一个管理员
        /// </summary>
        /// <returns></returns>
        public ActionResult CancelAdmin()
        {
            AjaxResult jsonResult = new AjaxResult();
            jsonResult.Code = 4;
            jsonResult.Message = "暂时不支持该操作";
            jsonResult.Result = false;
            return LargeJson(JsonConvertHelper.SerializeObject(jsonResult));
        }
        #endregion
    }
}
