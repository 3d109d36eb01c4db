/*
 * Admin actions for rights groups. Each action reads the current group ID from
 * Session["RightsGroupID"] and passes it, with DBName, to the data object that
 * WEBEditionNameManger.getPhoneInterfaceVersion returns for EditionName. FastRightsGroupSetting
 * and UpdateWLTPriceRights require Session["IsAdmin"] to equal 1; the view actions and
 * GetPriceRightsList do not check it. The JSON actions catch exceptions and return the message as
 * a JSON string instead of an HTTP error.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility.WEBEditionName;
using System.Data;
using System.Text;
using Model;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 快速设置权限分组

        public ActionResult FastRightsGroupSetting()
        {
            try
            {
                // An unset IsAdmin converts to 0 through Convert.ToInt32(null), so a session
                // without the flag is also rejected.
                if (!Convert.ToBoolean(1 == Convert.ToInt32(Session["IsAdmin"])))
                    return Json("非管理员角色不可进行此操作！");

                StringBuilder sb = new StringBuilder();
                // The group's configured rows drive the batch; with no rows nothing is written and
                // the user is told to configure the module recipe first.
                DataTable dtJurisdiction = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetRightsByRightsGroupId(Convert.ToInt32(Session["RightsGroupID"]), DBName);
                if (dtJurisdiction.Rows.Count > 0)
                {
                    // The batch begins with a blanket update that sets every commodity row to the
                    // current group. The fragment that AddFastSetRightsGroup returns for each
                    // Jurisdiction value is appended after it, in row order.
                    sb.Append(" update t_WLTCommodityRights set RightsGroupID='" + Convert.ToInt32(Session["RightsGroupID"]) + "';");//先将全部商品设为当前分组权限
                    for (int i = 0; i < dtJurisdiction.Rows.Count; i++)
                    {
                        sb.Append(WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).AddFastSetRightsGroup(Convert.ToInt32(Session["RightsGroupID"]), dtJurisdiction.Rows[i]["Jurisdiction"].ToString()));
                    }

                    // The whole batch runs in one call, and a positive returned count is the only
                    // sign of success.
                    if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateFastSetRightsGroup(sb.ToString(), DBName) > 0)
                    {
                        return Json("快速设置权限分组成功！");
                    }
                    else
                        return Json("快速设置权限分组失败！");
                }
                else
                    return Json("请先设置权限模块配方后再进行操作！");
            }
            catch (Exception Ex)
            {
                return Json(Ex.Message);
            }
        }
        #endregion
        #region 批发价格设置

        public ActionResult WLTPriceRightsSetting()
        {
            ViewBag.RightsGroupID = Session["RightsGroupID"];
            return View();
        }
        /// <summary>
        /// 获取批发权限列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetPriceRightsList()
        {
            try
            {
                DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetWLTPriceRightsList(Convert.ToInt32(Session["RightsGroupID"]), DBName);

                AjaxTableResult<object> obj = new AjaxTableResult<object>();
                obj.Result = true;
                obj.dTable = dt;
                obj.Total = dt.Rows.Count;
                // The result object is serialized to a string before Json wraps it, so the client
                // receives a JSON string that must be parsed again.
                return Json(JsonConvert.SerializeObject(obj));
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }
        /// <summary>
        /// 更新批发权限设置
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateWLTPriceRights()
        {
            try
            {
                if (!Convert.ToBoolean(1 == Convert.ToInt32(Session["IsAdmin"])))
                    return Json("非管理员角色不可进行此操作！");
                // ids holds entries split by '=', each with two values split by ';'. For example,
                // "5;1=7;0" gives the pairs (5,1) and (7,0). A missing field or an entry without
                // ';' throws, and the catch returns the exception message.
                string ids = Request.Form["ids"];
                char[] equalSign = "=".ToCharArray(); string[] X = ids.Split(equalSign);
                // Counts entries whose update returned a positive count; one such entry is enough
                // for the success message.
                int flag = 0;
                for (int i = 0; i < X.Length; i++)
                {
                    string EqualSignSplite = X[i];
                    char[] semicolon = ";".ToCharArray(); string[] ChildX = EqualSignSplite.Split(semicolon);
                    // The current loginName is passed with each pair.
                    if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateWLTPriceRights(Convert.ToInt32(Session["RightsGroupID"]), ChildX[0], ChildX[1], Convert.ToString(Session["loginName"]), DBName) > 0)
                    {
                        flag += 1;
                    }
                }

                if (flag > 0)
                {
                    return Json("设置已完成！");
                }
                else
                    return Json("数据处理有误！");
            }
            catch (Exception Ex)
            {
                return Json(Ex.Message);
            }
        }
        #endregion


        #region 信息列表权限设置
        public ActionResult WLTMessageRightsSetting()
        {
            // The view gets the IsFzLimit, IsClothing and IsDistribution results plus the group ID
            // before rendering.
            ViewBag.IsFzLimit = IsFzLimit();//设置费用限制状态
            ViewBag.RightsGroupID = Session["RightsGroupID"];
            ViewBag.IsClothing = IsClothing(DBName);//设置服装权限
            ViewBag.IsDistribution = IsDistribution(EditionName);

            // The fast-commodity table is loaded whole and handed to the view unchanged.
            DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetFastCommodities(DBName);
            ViewBag.FastCommodities = dt;

            return View();
        }
        #endregion
	}
}
