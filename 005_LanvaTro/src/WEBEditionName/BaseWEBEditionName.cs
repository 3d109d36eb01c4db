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
        static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        static SqlCommand Command(SqlConnection connection, string sql, SqlParameter[] ps)
        {
            SqlCommand cmd = new SqlCommand(sql, connection);
            cmd.Parameters.AddRange(ps);
            return cmd;
        }

        protected static DataTable Table(string DBName, string sql, params SqlParameter[] ps)
        {
            using (SqlConnection connection = new SqlConnection(SQLDBManger.getDbHelper(DBName).connectionString))
            {
                DataTable dt = new DataTable();
                new SqlDataAdapter(Command(connection, sql, ps)).Fill(dt);
                return dt;
            }
        }

        protected static object Cell(string DBName, string sql, params SqlParameter[] ps)
        {
            using (SqlConnection connection = new SqlConnection(SQLDBManger.getDbHelper(DBName).connectionString))
            {
                connection.Open();
                return Command(connection, sql, ps).ExecuteScalar();
            }
        }

        protected static int Execute(string DBName, string sql, params SqlParameter[] ps)
        {
            using (SqlConnection connection = new SqlConnection(SQLDBManger.getDbHelper(DBName).connectionString))
            {
                connection.Open();
                return Command(connection, sql, ps).ExecuteNonQuery();
            }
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
