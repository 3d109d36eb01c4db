/*
 * Shared shapes and helpers for the back-office: result types serialized back to pages, lenient
 * converters that fall back to 0 or "" instead of throwing, and a request reader that records a
 * coded message for a missing parameter.
 */
using System;
using System.Data;
using System.Web;

namespace DBUtility.WEBEditionName
{
    public class UpLoadImgResult<T>
    {
        public int width { get; set; }
        public int height { get; set; }
        public string status { get; set; }
        public string url { get; set; }
    }

    public class ajaxResult
    {
        public int status { get; set; }
        public string msg { get; set; }
        public string strDefPriceIDs { get; set; }
        public string Json { get; set; }
    }

    public class CommonTypeConvert
    {
        public string ConvertToString(string value) { return value ?? ""; }
    }

    public static class DataConvert
    {
        public static int GetInt(string value) { int i; int.TryParse(value, out i); return i; }
    }

    public static class SafeConvert
    {
        /// <summary>
        /// Convert.ToString turns null into "", so null, DBNull or text such as "1.5" all give 0.
        /// </summary>
        public static int ToInt(object value) { int i; int.TryParse(Convert.ToString(value), out i); return i; }
    }

    public enum CustomRights { FastCommoditiesGroupSetting }

    public enum OrgTypeHelper { MainOrg = 1, AreaOrg = 2 }

    public static class DefaultBoolHelper
    {
        public static object Fail(Exception e) { return new { flag = false, message = e.Message }; }
    }

    public static class ParamUtils
    {
        /// <summary>The request value of name; when it is empty, error gets the message with its code.</summary>
        public static string GetString(HttpRequestBase request, ref string error, string name, int code)
        {
            // The value is returned even when it is missing, and error is written only on that
            // path, so the caller must start error empty to tell success apart; with code 101 and
            // name "id", error becomes "101:缺少参数id".
            string value = request[name];
            if (string.IsNullOrEmpty(value)) error = code + ":缺少参数" + name;
            return value;
        }
    }

    public static class ChineseList
    {
        /// <summary>Initial letters of a name (the document pages' spell code).</summary>
        public static string GetChars(string name) { return EVTAVIA.Controllers.DailyOfficeController.GetSpellCode(name); }
    }
}
