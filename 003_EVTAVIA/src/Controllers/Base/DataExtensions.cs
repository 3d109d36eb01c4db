using System;
using System.Data;
using DBUtility;

namespace EVTAVIA.Controllers
{
    static class DataExtensions
    {
        /// <summary>The rows without repeats (all columns compared).</summary>
        public static DataTable DistinctTable(this DataTable dt) { return dt.DefaultView.ToTable(true); }
        public static DataTable dataTable(this DataSet ds, int index = 0) { return ds.Tables[index]; }
        public static int ToInt(this object value) { return Convert.ToInt32(value); }

        /// <summary>Page page (from 1) of pagesize rows of sql, which ends in its order by; paged as it stands (sql's own columns), not wrapped.</summary>
        public static DataSet Query(this DbHelperSQL helper, string sql, int pagesize, int page, string fields, string key)
        {
            return helper.Query(sql + " offset " + (page - 1) * pagesize + " rows fetch next " + pagesize + " rows only");
        }

        /// <summary>A query kept under a name (E000190_2, ...): its text is not shipped.</summary>
        public static DataSet Query(this DbHelperSQL helper, string name, params string[] values)
        {
            throw new NotSupportedException("named query " + name + " not shipped");
        }
    }
}
