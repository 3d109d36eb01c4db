/*
 * Handles user-rights administration for the WLT management area: removing a user's rights,
 * showing the rights-setting page, paging the fast-set rights group list and saving group edits.
 * Database work goes through SQLDBManger and the edition-specific interface from
 * WEBEditionNameManger, both selected by the controller's DBName and EditionName. The Ajax actions
 * reply through OMSString with "999" on success, "err" otherwise, or the caught exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Data;
using BLL;
using Model;
using DBUtility.DBManager;
using DBUtility.WEBEditionName;
using EVTAVIA;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //用户权限 删除用户
        public ActionResult DeleteUser()
        {
            try
            {
                string VDUserID = LoginOrDog;
                int VDMasterUID = SafeConvert.ToInt(LoginUserID);
                if (!string.IsNullOrEmpty(VDUserID))//判断是否登陆过期
                {
                    // Only a positive affected count from DeleteUserRights is treated as success;
                    // zero gives "err".
                    if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).DeleteUserRights(VDUserID, VDMasterUID, DBName) > 0)
                        return OMSString("999");
                    return OMSString("err");
                }
                return base.OMSString("err");
            }
            catch (Exception error) { return base.OMSString(error); }
        }
        public ActionResult WLTRightsSetting()
        {
            ViewBag.groupname = Request["groupname"];
            // Only users with UserStatus above zero are offered to the view, serialized to JSON
            // together with all fast-set groups.
            DataTable AllUserNameTable = SQLDBManger.getDbHelper(DBName).Query("select UserUTID,UserName from mast_WLTUser where UserStatus>0").dataTable(0);
            DataTable SetGroupTable = SQLDBManger.getDbHelper(DBName).Query("select * from mast_WLTFastSetGroup").dataTable(0);
            ViewBag.AllUserNameTable = DataToJson.ToJson(AllUserNameTable);
            ViewBag.SetGroupTable = DataToJson.ToJson(SetGroupTable);
            ViewBag.Title = "权限设置";
            ViewBag.GetFastSetRightsGroup = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetFastSetRightsGroup(DBName);
            return View();
        }
        public ActionResult GetWLTRightsTableList(int page, int pagesize)
        {
            var strWhere = "";
            try
            {
                if (!string.IsNullOrEmpty(GetQueryStringValue("groupname")))
                {
                    var UUID = GetQueryStringValue("groupname").Replace("'", "''");
                    strWhere += " and GroupName like '%" + UUID + "%'";

                }
                // An examiner filter takes priority over VDLookUserUTID, which is applied only
                // when no examiner value is given.
                if (!string.IsNullOrEmpty(GetQueryStringValue("VDExamineUTID")))
                {
                    var UUID = (GetQueryStringValue("groupname") ?? "").Replace("'", "''");
                    // This assigns rather than appends, so it rebuilds the group-name clause
                    // itself; charindex keeps rows whose VDExamineUTID appears inside the supplied
                    // text, e.g. a value "12,15" matches examiner 12 or 15.
                    strWhere = " and GroupName like '%" + UUID + "%' and charindex(A.VDExamineUTID,'" + GetQueryStringValue("VDExamineUTID").Replace("'", "''") + "')>0";
                }
                else if (!string.IsNullOrEmpty(GetQueryStringValue("VDLookUserUTID")))
                {
                    strWhere += " and A.VDExamineUTID like '%" + GetQueryStringValue("VDLookUserUTID").Replace("'", "''") + "%'";

                }
                else
                {
                    // A no-op condition so strWhere always ends with a clause.
                    strWhere += " and 1=1";
                }
                // The paging helper gets the page size, page number and FastSetGroupUID as the
                // ordering key.
                var dTable =
                    SQLDBManger.getDbHelper(DBName)
                        .Query("select GroupName,A.* from mast_WLTFastSetGroup A left join mast_WLTUser B on A.VDExamineUTID=B.UserUTID where 1=1" + strWhere +
                               " order by A.FastSetGroupUID", pagesize, page, "*", "FastSetGroupUID")
                        .dataTable();
                var res = new AjaxTableResult<object>();
                res.dTable = dTable;
                // The count reuses the same strWhere, so Total reflects every filtered row across
                // all pages, not just the current page.
                res.Total =
                    SQLDBManger.getDbHelper(DBName)
                        .GetFirstCell(string.Format("select count(1) from mast_WLTFastSetGroup A left join mast_WLTUser B on A.VDExamineUTID=B.UserUTID where 1=1{0}", strWhere))
                        .ToInt();
                res.Result = true;
                return base.OMSString(res.ToJson());
            }
            catch (Exception error)
            {
                return base.OMSString(error);
            }
        }
        public ActionResult UpdateWLTRightsSetting()
        {
            try
            {
                if (!string.IsNullOrEmpty(Request.Form["IDList"]))
                {
                    var sb = new StringBuilder();
                    string IDList = Request.Form["IDList"];
                    // IDList holds ';'-separated entries of at least three comma-separated fields,
                    // e.g. "a,b,c;d,e,f" gives two AddFastSetRightsGroup calls; an entry with
                    // fewer fields throws and is returned through the catch.
                    foreach (string item in IDList.Split(';'))
                    {
                        string[] values = item.Split(',');
                        sb.Append(WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).AddFastSetRightsGroup(values[0], values[1], values[2]));
                    }
                    // All generated fragments are concatenated and applied in one
                    // UpdateFastSetRightsGroup call.
                    if (WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateFastSetRightsGroup(sb.ToString(), DBName) > 0)
                        return base.OMSString("999");
                    return base.OMSString("err");
                }
                return base.OMSString("err");
            }
            catch (Exception error)
            {
                return base.OMSString(error);
            }
        }
    }
}
