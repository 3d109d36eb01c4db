/*
 * Static SQL Server access over three configured connections: the main one from
 * PubConstant.ConnectionString, and two from appSettings used by the *test and *testNew members.
 * Public members pick a connection string and pass it to one of three private workers, each of
 * which opens and disposes its own connection per call. GetSingle, IsRunProcedure and the two
 * sql_table methods reach SQL Server directly instead.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// SQL Server 数据访问：一个全局连接（appSettings "ConnectionString"）；*test 用 "ConnectionStringTest"，*testNew 用 "ConnectionStringTestNew"
    /// </summary>
    public abstract class DbHelperSQL
    {
        /// <summary>
        /// Static initializers run once per application domain, so the three strings keep the
        /// values read on first use of the class.
        /// </summary>
        public static string connectionString = global::DBUtility.PubConstant.ConnectionString;
        private static string connectionStringTest = ConfigurationManager.AppSettings["ConnectionStringTest"];
        private static string connectionStringTestNew = ConfigurationManager.AppSettings["ConnectionStringTestNew"];

        private static DataSet Query(string connString, string SQLString, string tableName, SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                // cmdParms may be empty but not null; AddRange throws on a null array.
                cmd.Parameters.AddRange(cmdParms);
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself, so this path has no Open call.
                new SqlDataAdapter(cmd).Fill(ds, tableName);
                return ds;
            }
        }

        private static int ExecuteSql(string connString, string SQLString, SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                cmd.Parameters.AddRange(cmdParms);
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static string sqltoname(string connString, string SQLString, int i)
        {
            // An empty parameter array lets the no-argument callers share the parameterised Query
            // path.
            DataTable dt = Query(connString, SQLString, "ds", new SqlParameter[0]).Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0][i].ToString() : "";
        }

        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            return Query(connectionString, SQLString, "ds", cmdParms);
        }

        /// <summary>
        /// 结果表命名为 tableName
        /// </summary>
        public static DataSet Query(string SQLString, string tableName)
        {
            // Same as the main Query except for the result table's name, which callers can then
            // use with ds.Tables[tableName].
            return Query(connectionString, SQLString, tableName, new SqlParameter[0]);
        }

        public static DataSet Querytest(string SQLString)
        {
            return Query(connectionStringTest, SQLString, "ds", new SqlParameter[0]);
        }

        public static DataSet QuerytestNew(string SQLString)
        {
            return Query(connectionStringTestNew, SQLString, "ds", new SqlParameter[0]);
        }

        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return ExecuteSql(connectionString, SQLString, cmdParms);
        }

        public static int ExecuteSqltest(string SQLString)
        {
            return ExecuteSql(connectionStringTest, SQLString, new SqlParameter[0]);
        }

        public static int ExecuteSqltestNew(string SQLString)
        {
            return ExecuteSql(connectionStringTestNew, SQLString, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带一个图像参数 @image 的语句
        /// </summary>
        public static int Write(string SQLString, byte[] fs)
        {
            // Uses the main connection; the SQL text must contain @image.
            return ExecuteSql(SQLString, new SqlParameter("@image", SqlDbType.Image) { Value = fs });
        }

        /// <summary>
        /// 第一行第一列，空值为 null
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                connection.Open();
                object obj = cmd.ExecuteScalar();
                // ExecuteScalar gives null for no rows and DBNull for a NULL cell; both come back
                // as null.
                return obj == System.DBNull.Value ? null : obj;
            }
        }

        /// <summary>
        /// 执行存储过程，出错时为 false
        /// </summary>
        public static bool IsRunProcedure(string storedProcName, IDataParameter[] parameters)
        {
            // Only SqlException becomes false. Any other exception reaches the caller, including
            // one thrown while adding parameters before the try.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(storedProcName, connection) { CommandType = CommandType.StoredProcedure })
            {
                foreach (IDataParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                try
                {
                    connection.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (SqlException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 查询结果填入 dt 并返回 dt
        /// </summary>
        public static DataTable sql_table(string SQLString, DataTable dt)
        {
            // Fill adds the query's rows to dt rather than replacing it, so pass an empty table to
            // get only the result.
            new SqlDataAdapter(SQLString, connectionString).Fill(dt);
            return dt;
        }

        public static void sql_tabletext(string SQLString, DataTable dt)
        {
            // Like sql_table, but against the ConnectionStringTest database; dt is filled in place
            // and nothing is returned.
            new SqlDataAdapter(SQLString, connectionStringTest).Fill(dt);
        }

        /// <summary>
        /// 第一行第 i 列的文本，无行时为空串
        /// </summary>
        public static string sqltoname(string SQLString, int i = 0)
        {
            // i defaults to 0, the first column.
            return sqltoname(connectionString, SQLString, i);
        }

        public static string sqltonametext(string SQLString, int i)
        {
            return sqltoname(connectionStringTest, SQLString, i);
        }

        public static string sqltonameNew(string SQLString, int i)
        {
            return sqltoname(connectionStringTestNew, SQLString, i);
        }
    }
}
