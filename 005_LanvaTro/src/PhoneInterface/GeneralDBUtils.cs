/*
 * Helpers that return a default instead of failing: the first table of a DataSet, or an empty
 * table when it has none, and the int value of a string, or 0.
 */
using System.Data;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 查询结果取表
    /// </summary>
    public static class GeneralDBUtils
    {
        /// <summary>第一张表; 没有表时为空表</summary>
        public static DataTable GetDataTable(DataSet ds)
        {
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }

    /// <summary>
    /// 文本转数
    /// </summary>
    public static class GeneralUtils
    {
        /// <summary>不是整数时为 0</summary>
        public static int GetInt(string value)
        {
            int i;
            // TryParse sets i to 0 on failure, so "12x", "" and null all give 0.
            int.TryParse(value, out i);
            return i;
        }
    }
}
