using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility.DBManager;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// The web back office's queries against the ERP tables (btype, employee, stock, department,
    /// ptype, atype, Dlyndx, BillIndex) and the add-on tables (Belrator_*, mast_WLT*, documentInfo,
    /// mdUser) of the database DBName. Values always travel as parameters.
    /// </summary>
    public partial class BaseWEBEditionName
    {
        protected static DataTable Table(string DBName, string sql, params SqlParameter[] ps)
        {
            return SQLDBManger.getDbHelper(DBName).Query(sql, ps).Tables[0];
        }

        protected static object Cell(string DBName, string sql, params SqlParameter[] ps)
        {
            return SQLDBManger.getDbHelper(DBName).GetFirstCell(sql, ps);
        }

        protected static int Execute(string DBName, string sql, params SqlParameter[] ps)
        {
            return SQLDBManger.getDbHelper(DBName).ExecuteSql(sql, ps);
        }

        /// <summary>A new id for notices and punch records.</summary>
        public string GenerateId()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>Runs SQL the caller built itself.</summary>
        public DataTable GetDataTable(string sql, string DBName)
        {
            return Table(DBName, sql);
        }
    }
}
