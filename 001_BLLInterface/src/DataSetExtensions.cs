/*
 * Extension that returns a DataSet's first table; a null DataSet, or one with no tables, throws
 * instead of giving null.
 */
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 数据层返回的 DataSet 取其第一张表
    /// </summary>
    public static class DataSetExtensions
    {
        public static DataTable ToDataTable(this DataSet ds)
        {
            return ds.Tables[0];
        }
    }
}
