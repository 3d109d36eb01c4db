using System.Data;
using Newtonsoft.Json;

namespace EVTAVIA.DBUtility
{
    /// <summary>Grid JSON of the back-office pages: a table's rows, or {"Rows":[...],"Total":n} for a paged grid.</summary>
    public class JsonHelper
    {
        public string ToJson(DataTable dt) { return JsonConvert.SerializeObject(dt); }
        public string ToJson(DataTable dt, int total) { return JsonConvert.SerializeObject(new { Rows = dt, Total = total }); }
        public static string ObjectToJSON(object obj) { return JsonConvert.SerializeObject(obj); }
    }
}

namespace EVTAVIA.DBUtility.ClassLibrary
{
    public static class TableConvent
    {
        /// <summary>The first table of a query, cut to at most pagesize rows.</summary>
        public static DataTable getTableByPage(DataSet ds, int pagesize)
        {
            DataTable dt = ds.Tables[0].Clone();
            for (int i = 0; i < pagesize && i < ds.Tables[0].Rows.Count; i++) dt.ImportRow(ds.Tables[0].Rows[i]);
            return dt;
        }
    }
}

namespace EVTAVIA.DBUtility.Factory
{
    public static class UrlAddValidateFrom
    {
        /// <summary>Turns \uXXXX (UCS-2) escapes into their characters; other text is kept.</summary>
        public static string ConvertUSC2ToUnicode(string str)
        {
            return System.Text.RegularExpressions.Regex.Replace(str, @"\\u([0-9a-fA-F]{4})", m => ((char)System.Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }
    }
}

namespace WLTGJ.DBUtility
{
    public class JsonHelper : EVTAVIA.DBUtility.JsonHelper { }
}
