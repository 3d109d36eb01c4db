/*
 * Lenient conversions for the business layer: parsers that return 0 on bad text, string readers
 * that turn null and DBNull into "", and readers that turn JSON into a DataTable through Json.NET.
 */
using System;
using System.Data;
using Newtonsoft.Json;

namespace BLL
{
    public static class BLLCommon
    {
        public static class Tool
        {
            public static class StringHandler
            {
                public static string GetString(object value)
                {
                    // DBNull.Value is checked as well as null, so empty database cells read as "".
                    return value == null || value == DBNull.Value ? "" : value.ToString();
                }

                public static int GetInt(string value)
                {
                    int i;
                    return int.TryParse(value, out i) ? i : 0;
                }
            }
        }
    }

    public class ControlHelper
    {
        public static readonly ControlHelper Instance = new ControlHelper();

        public int ConvertToInt(string value)
        {
            int i;
            // TryParse leaves 0 on failure, so "abc", "" and null all give 0.
            return int.TryParse(value, out i) ? i : 0;
        }

        public double ConvertToDouble(string value)
        {
            double d;
            // double.TryParse uses the current culture, so "1.5" gives 1.5 only where '.' is the
            // decimal separator; failures give 0.
            return double.TryParse(value, out d) ? d : 0;
        }
    }

    public static class ConvertUtil
    {
        /// <summary>A JSON array of rows, read into a table.</summary>
        public static DataTable ToDataTable(string json)
        {
            // Json.NET reads an array of objects as rows, with each property becoming a column;
            // [{"a":1}] gives one row with a column named a.
            return JsonConvert.DeserializeObject<DataTable>(json);
        }

        public static string ToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }

    public static class FastJSON
    {
        public static class JSON
        {
            public static DataTable ToDataTable(string json)
            {
                return JsonConvert.DeserializeObject<DataTable>(json);
            }
        }
    }
}

namespace BLL.Tools
{
    public static class DtJSON
    {
        public static DataTable JSONToDataTable(string json)
        {
            return JsonConvert.DeserializeObject<DataTable>(json);
        }

        public static DataTable isExistTable(DataTable dt)
        {
            // Returns the table it is given, unchanged.
            return dt;
        }

        public static bool isExistColumn(DataTable dt, string columnName)
        {
            // A null table gives false instead of throwing.
            return dt != null && dt.Columns.Contains(columnName);
        }
    }

    public static class StringHelper
    {
        public static int StrToInt(string value)
        {
            int i;
            return int.TryParse(value, out i) ? i : 0;
        }
    }
}
