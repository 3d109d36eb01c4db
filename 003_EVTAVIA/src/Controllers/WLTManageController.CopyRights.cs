/*
 * Serves admin AJAX endpoints that bind a commodity group to an organisation's rights, list
 * organisations that rights can be copied to, and apply rights deletion, copying or price rights
 * to chosen organisations. Each action gets its data-layer object from
 * WEBEditionNameManger.getPhoneInterfaceVersion(EditionName) and runs against DBName. Results go
 * back as JSON text messages, and any exception becomes a DefaultBoolHelper.Fail result instead of
 * propagating.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.Mvc;
using DBUtility.WEBEditionName;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        #region 无类别商品类别设置
        /// <summary>
        /// 快捷菜单-无类别商品类别设置
        /// </summary>
        /// <returns></returns>
        public ActionResult FastCommoditiesGroupSetting()
        {
            try
            {
                // The only check is a non-empty wl-user; when it is missing the reply is the
                // administrator-only message.
                if (!string.IsNullOrEmpty(Request["wl-user"]))
                {
                    string err = string.Empty;
                    int count = 0;
                    DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetCommoditiesByGroup(Request["wl-user"], DBName);
                    // An empty group leaves existing bindings untouched, because the clearing
                    // update below runs only when rows exist.
                    if (dt.Rows.Count > 0)
                    {
                        err += "update t_WLTCommodityRights set OrgNo = '' where OrgNo = @org and RightsType = @type";
                        //避免重复绑定: the organisation's earlier binding of this right is cleared before this group is bound
                        int res = global::DBUtility.DBManager.SQLDBManger.getDbHelper(DBName).ExecuteSql(err, new System.Data.SqlClient.SqlParameter("@org", Request["wl-org"] ?? string.Empty), new System.Data.SqlClient.SqlParameter("@type", ((int)CustomRights.FastCommoditiesGroupSetting).ToString()));
                        // Each commodity row is bound to wl-org under the same rights type. count
                        // tallies the rows the data layer reports as changed, so one success out
                        // of many still reports success.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateWLTCommoditiesRights(EditionName, dt.Rows[i]["CommoditiesID"].ToString(), ((int)CustomRights.FastCommoditiesGroupSetting).ToString(), Request["wl-org"], DBName) > 0)
                            {
                                count++;
                            }
                        }
                        if (count > 0)
                        {
                            return Json("无类别商品类别设置关联成功");
                        }
                        return Json("无类别商品类别设置关联失败");
                    }
                    else
                    {
                        return Json("无类别商品类别设置绑定失败");
                    }
                }
                else
                {
                    return Json("只有进销存管理员可执行此功能");
                }
            }
            catch (Exception e)
            {
                return Json(DefaultBoolHelper.Fail(e));
            }
        }
        #endregion

        #region 版权
        /// <summary>
        /// 版权
        /// </summary>
        /// <returns></returns>
        public ActionResult WLTCopyRights()
        {
            // Passes the organisation and display name through to the view unchanged.
            ViewData["wl-org"] = Request["wl-org"];
            ViewData["Name"] = Request["Name"];

            return View();
        }

        /// <summary>
        /// 获取版权列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetWLTCopyRightsList()
        {
            try
            {
                StringBuilder strWhere = new StringBuilder();
                // Keeps only main and area organisations, and drops any whose OrgNo contains
                // wl-org as a substring, e.g. wl-org "01" also drops "101" and "0102". Single
                // quotes are doubled because the text is concatenated into the SQL filter.
                strWhere.Append(" o.OrgType in (" + (int)OrgTypeHelper.MainOrg + "," + (int)OrgTypeHelper.AreaOrg + ") and o.OrgNo not like '%" + (Request["wl-org"] ?? string.Empty).Replace("'", "''") + "%' ");

                DataTable ds = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetWLTCopyRightsList(strWhere.ToString(), DBName);

                var res = new AjaxTableResult<Object>();
                res.Result = true;
                res.dTable = ds;
                // Total is the row count of the returned table, not a separate server-side count.
                res.Total = ds.Rows.Count;

                // The result is serialised to a string first and then wrapped by Json, so the
                // client receives a JSON string that must be parsed a second time.
                return Json(JsonConvert.SerializeObject(res));
            }
            catch (Exception e)
            {
                return Json(DefaultBoolHelper.Fail(e));
            }
        }

        /// <summary>
        /// 保存版权
        /// </summary>
        /// <returns></returns>
        public ActionResult SaveWLTCopyRights()
        {
            try
            {
                if (!string.IsNullOrEmpty(Request["wl-role"]) && !string.IsNullOrEmpty(Request["wl-org"]))
                {
                    string strAccount = Request["wl-role"];
                    // wl-role is a '|'-separated list of target organisations. "A||B" yields an
                    // empty middle entry, which is passed on as it is.
                    String[] Result = strAccount.Split('|'); //获取到选择的机构
                    string operatorid = Request["wl-org"];
                    // Each flag is true whenever its form field is present and non-empty, whatever
                    // the value.
                    bool DeleteRights = !string.IsNullOrEmpty(Request["DeleteRights"]) ? true : false;
                    bool CopyRights = !string.IsNullOrEmpty(Request["CopyRights"]) ? true : false;
                    bool ModifyPrice = !string.IsNullOrEmpty(Request["ModifyPrice"]) ? true : false;//修改采购价和计价
                    int count = 0;
                    // For each target the operations run in the order delete, copy, price. count
                    // sums successful operations across all targets, e.g. targets "A|B" with
                    // delete and copy checked make four calls, and count ranges from 0 to 4.
                    for (int i = 0; i < Result.Length; i++)
                    {
                        if (DeleteRights == true)
                        { //删除权限
                            if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).DeleteWLTRights(Result[i], operatorid, DBName)
                                > 0)
                            {
                                count++;
                            }
                        }
                        if (CopyRights == true)
                        { //复制基础信息的权限
                            if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).CopyWLTBasicRights(Result[i], operatorid, DBName)
                                > 0)
                            {
                                count++;
                            }
                        }
                        if (ModifyPrice == true)
                        {
                            if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateWLTPriceRights(Result[i], operatorid, DBName)
                                > 0)
                            {
                                count++;
                            }
                        }
                    }
                    // Success is reported if any single call changed rows. With no flags set,
                    // count stays 0 and failure is returned.
                    if (count > 0)
                    {
                        return Json("版权复制成功");
                    }
                    return Json("版权复制失败");
                }
                else
                {
                    return Json("只有进销存管理员可执行此功能");
                }
            }
            catch (Exception e)
            {
                return Json(DefaultBoolHelper.Fail(e));
            }
        }
        #endregion
    }
}
