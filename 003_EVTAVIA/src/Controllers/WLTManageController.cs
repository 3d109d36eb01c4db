///<summary>
///无缆投管理
///</summary>
using DBUtility.WEBEditionName;
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;


namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 无缆投管理
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 设置系统管理员配置
        /// </summary>
        /// <returns></returns>
        public ActionResult UserConfiguration()
        {
            // Loads the configuration rows; each row is read as a key in column "szff" and a value
            // in column "szz", and the loop below sorts the values into local strings by key.
            DataTable dtuserconfig = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetUserConfiguration(DBName);
            DataTable dtDefPriceID = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetDefPriceID(DBName);
            // The default price IDs go to the client as a JSON string of the whole table, apart
            // from the generated script.
            string strDefPriceIDs = DataToJson.ToJson(dtDefPriceID);
            string deptids = "";//组显示Ids
            string deptshowzt = "";//显示状态Values
            string mjids = "";//程序员Ids
            string mjshowzt = "";//显示状态Values
            string ids = "";//人员Ids
            string showids = "";//人员显示Values
            // Unlike the other holders, userzt starts as null rather than "", so it stays null
            // when no "4.8" row exists.
            string userzt = null;
            string syhids = "";
            string syhshow = "";
            string ypids = "";
            string ypshow = "";
            string pgids = "";
            string pgshow = "";
            string duibi = "";
            string kcids = "";
            string sfids = "";
            string dprids = "";
            string dprshow = "";
            // Every row is checked against every key, so a duplicate key means the last matching
            // row wins, and a row whose key is not listed is ignored. Most keys come in pairs:
            // "N.1" holds a comma-separated id list and "N.2" holds the matching show-status list,
            // where entry i of one belongs with entry i of the other.
            for (int i = 0; i < dtuserconfig.Rows.Count; i++)
            {//行循环
                if (dtuserconfig.Rows[i]["szff"].ToString() == "2.1")
                {
                    deptids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "2.2")
                {
                    deptshowzt = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "3.1")
                {
                    mjids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "3.2")
                {
                    mjshowzt = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "5.1")
                {
                    ids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "5.2")
                {
                    showids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                // Key "4.8" stands alone with no paired list and is read into userzt.
                if (dtuserconfig.Rows[i]["szff"].ToString() == "4.8")
                {
                    userzt = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "6.1")
                {
                    syhids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "6.2")
                {
                    syhshow = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "7.1")
                {
                    ypids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "7.2")
                {
                    ypshow = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "8.1")
                {
                    pgids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "8.2")
                {
                    pgshow = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "9.1")
                {
                    duibi = dtuserconfig.Rows[i]["szz"].ToString();
                }
                // Keys "12.1", "13.1" and "9.1" have no show-status partner; kcids is later
                // compared as a whole string to choose show or hide.
                if (dtuserconfig.Rows[i]["szff"].ToString() == "12.1")
                {
                    kcids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "13.1")
                {
                    sfids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "16.1")
                {
                    dprids = dtuserconfig.Rows[i]["szz"].ToString();
                }
                if (dtuserconfig.Rows[i]["szff"].ToString() == "16.2")
                {
                    dprshow = dtuserconfig.Rows[i]["szz"].ToString();
                }
            }
            //获取默认的js
            string defaultJs = " ";
            // Each value is JavaScript-string-encoded before it is placed inside single quotes, so
            // a quote or backslash in the stored text cannot end the literal early. For example,
            // deptids "3,7" becomes var deptids ='3,7'.split(','); which gives ['3','7'] in the
            // browser, while an empty value gives [''].
            defaultJs += " var deptids ='" + HttpUtility.JavaScriptStringEncode(deptids) + "'.split(',');";
            defaultJs += " var deptshowzt ='" + HttpUtility.JavaScriptStringEncode(deptshowzt) + "'.split(',');";
            defaultJs += " var mjids='" + HttpUtility.JavaScriptStringEncode(mjids) + "'.split(',');";
            defaultJs += " var mjshowzt ='" + HttpUtility.JavaScriptStringEncode(mjshowzt) + "'.split(',');";
            defaultJs += " var ids = '" + HttpUtility.JavaScriptStringEncode(ids) + "'.split(',');";
            defaultJs += " var showids = '" + HttpUtility.JavaScriptStringEncode(showids) + "'.split(',');";
            // userzt is emitted as a split array like the others even though it comes from a
            // single key.
            defaultJs += " var userzt = '" + HttpUtility.JavaScriptStringEncode(userzt) + "'.split(',');";
            defaultJs += " var syhids = '" + HttpUtility.JavaScriptStringEncode(syhids) + "'.split(',');";
            defaultJs += " var syhshow = '" + HttpUtility.JavaScriptStringEncode(syhshow) + "'.split(',');";
            //提票人验证
            defaultJs += " var ypids = '" + HttpUtility.JavaScriptStringEncode(ypids) + "'.split(',');";
            defaultJs += " var ypshow = '" + HttpUtility.JavaScriptStringEncode(ypshow) + "'.split(',');";
            //虚拟盘点人验证
            defaultJs += " var pgids = '" + HttpUtility.JavaScriptStringEncode(pgids) + "'.split(',');";
            defaultJs += " var pgshow = '" + HttpUtility.JavaScriptStringEncode(pgshow) + "'.split(',');";
            //虚拟盘库比对
            defaultJs += " var duibi = '" + HttpUtility.JavaScriptStringEncode(duibi) + "'.split(',');";
            // kcids and sfids are only exposed as arrays here; kcids also drives the show/hide
            // choice further down.
            defaultJs += " var kcids = '" + HttpUtility.JavaScriptStringEncode(kcids) + "'.split(',');";
            defaultJs += " var sfids = '" + HttpUtility.JavaScriptStringEncode(sfids) + "'.split(',');";
            defaultJs += " var dprids = '" + HttpUtility.JavaScriptStringEncode(dprids) + "'.split(',');";

            //根据组ID与显示状态获取当前的需要的组
            for (int i = 0; i < deptids.Split(',').Length; i++)
            {
                // Empty entries are skipped, so "3,,7" emits two calls and an empty id string
                // emits none. The matching show-status string must have at least as many
                // comma-separated entries as the id string, because entry i of both is read
                // together.
                if (deptids.Split(',')[i] != "")
                {
                    // Each id and status pair becomes one call on the element, for example ids "3"
                    // and status "1" give $('#department').block(3,1);. ToJsValue decides whether
                    // each piece is written bare or quoted.
                    defaultJs += "$('#department').block(" + ToJsValue(deptids.Split(',')[i]) + "," + ToJsValue(deptshowzt.Split(',')[i]) + "); \r\n ";
                }
            }
            //根据程序员ID与显示状态获取当前的需要的维护员
            for (int i = 0; i < mjids.Split(',').Length; i++)
            {
                if (mjids.Split(',')[i] != "")
                {
                    // Same pairing as the group loop, driven by mjids and mjshowzt for the #person
                    // element.
                    defaultJs += "$('#person').block(" + ToJsValue(mjids.Split(',')[i]) + "," + ToJsValue(mjshowzt.Split(',')[i]) + "); \r\n ";
                }
            }
            //根据人员ID与显示状态获取当前的需要的人员
            for (int i = 0; i < ids.Split(',').Length; i++)
            {
                if (ids.Split(',')[i] != "")
                {
                    // Same pairing, driven by ids and showids for the #muserid element.
                    defaultJs += "$('#muserid').block(" + ToJsValue(ids.Split(',')[i]) + "," + ToJsValue(showids.Split(',')[i]) + "); \r\n ";
                }
            }
            //根据提票人ID与显示状态获取当前的需要的人员
            for (int i = 0; i < ypids.Split(',').Length; i++)
            {
                if (ypids.Split(',')[i] != "")
                {
                    // Same pairing, driven by ypids and ypshow for the #qyuserid element.
                    defaultJs += "$('#qyuserid').block(" + ToJsValue(ypids.Split(',')[i]) + "," + ToJsValue(ypshow.Split(',')[i]) + "); \r\n ";
                }
            }
            //根据盘点ID与显示状态获取当前的需要的人员
            for (int i = 0; i < dprids.Split(',').Length; i++)
            {
                if (dprids.Split(',')[i] != "")
                {
                    // dprshow is used only here; unlike the other lists it is not declared as a
                    // script variable.
                    defaultJs += "$('#qyuserid2').block(" + ToJsValue(dprids.Split(',')[i]) + "," + ToJsValue(dprshow.Split(',')[i]) + "); \r\n ";
                }
            }
            //根据虚拟盘点ID与显示状态获取当前的需要的人员
            for (int i = 0; i < pgids.Split(',').Length; i++)
            {
                if (pgids.Split(',')[i] != "")
                {
                    // Same pairing, driven by pgids and pgshow for the #pguserid element.
                    defaultJs += "$('#pguserid').block(" + ToJsValue(pgids.Split(',')[i]) + "," + ToJsValue(pgshow.Split(',')[i]) + "); \r\n ";
                }
            }
            //启用或关闭库存上限
            if (kcids == "1,1")
            {
                // Only the exact string "1,1" shows the element. Values such as "1", "1,0", "1, 1"
                // or "" all fall to the hide branch.
                defaultJs += "$(\"#hdSFKCSX\").show(); ";
            }
            else
            {
                defaultJs += "$(\"#hdSFKCSX\").hide(); ";
            }
            // The response carries status 1 and "ok" on every path. Nothing above checks whether
            // the configuration or price queries returned rows.
            ajaxResult result = new ajaxResult();
            result.status = 1;
            result.msg = "ok";
            result.strDefPriceIDs = strDefPriceIDs;
            // The Json field is a JSON object assembled by hand with keys n, m and defaultJs. Each
            // value is encoded so the surrounding double quotes stay balanced. The script text is
            // therefore encoded a second time on top of the encoding already applied to the values
            // inside it.
            result.Json = "{ \"n\":\"" + HttpUtility.JavaScriptStringEncode(syhids) + "\",\"m\":\"" + HttpUtility.JavaScriptStringEncode(syhshow) + "\",\"defaultJs\":\"" + HttpUtility.JavaScriptStringEncode(defaultJs) + "\"}";
            return Json(result);

        }

        /// <summary>
        /// Turns one list entry into a JavaScript argument: a numeric value is written as a bare
        /// number and any other value as a quoted, escaped string.
        /// </summary>
        private static string ToJsValue(string value)
        {
            double number;
            // With NumberStyles.Float and the invariant culture, "12", "-3", "1.5" and "2e3" pass
            // and are emitted unchanged, but "1,000" fails because thousands separators are not
            // allowed. Only lowercase "true" and "false" are treated as literals, so "True" ends
            // up quoted.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || value == "true" || value == "false")
            {
                return value;
            }
            // The fallback covers an empty entry, which becomes '', and text such as abc, which
            // becomes 'abc' with any quotes escaped.
            return "'" + HttpUtility.JavaScriptStringEncode(value) + "'";
        }
    }
}
