using System;
using System.Data;

namespace EVTAVIA.Controllers
{
    static class DataExtensions
    {
        /// <summary>The rows without repeats (all columns compared).</summary>
        public static DataTable DistinctTable(this DataTable dt) { return dt.DefaultView.ToTable(true); }
        public static DataTable dataTable(this DataSet ds, int index = 0) { return ds.Tables[index]; }
        public static int ToInt(this object value) { return Convert.ToInt32(value); }
    }
}
