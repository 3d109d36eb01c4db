/*
 * Copies at most pageSize leading rows of a DataSet's first table into a table with the same
 * schema. A pageSize of zero or less yields an empty table.
 */
using System.Data;

namespace DBUtility.ClassLibrary
{
    /// <summary>
    /// DataSet 转表
    /// </summary>
    public class TableConvent
    {
        /// <summary>
        /// 第一张表的前 pageSize 行
        /// </summary>
        public static DataTable getTableByPage(DataSet ds, int pageSize)
        {
            DataTable dt = ds.Tables[0].Clone();
            for (int i = 0; i < pageSize && i < ds.Tables[0].Rows.Count; i++)
            {
                dt.ImportRow(ds.Tables[0].Rows[i]);
            }
            return dt;
        }
    }
}
