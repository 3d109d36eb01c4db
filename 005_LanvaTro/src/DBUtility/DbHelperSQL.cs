/*
 * SQL Server access where each instance carries its own connection string, so one object serves
 * one database. Every call opens and disposes its own connection. Write, ExcueNoQuery and the
 * parameterised calls all go through ExecuteSql; GetSingle builds on GetFirstCell, and sqltoname
 * builds on Query. The two static members only build SQL text for paging and counting.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// SQL Server 数据访问：一个实例对应一个数据库（connectionString）
    /// </summary>
    public class DbHelperSQL
    {
        /// <summary>
        /// Must be set before any call; SQLDBManger sets it when it creates the instance.
        /// </summary>
        public string connectionString;

        public DataSet Query(string SQLString, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(SQLString, connection))
            {
                // Fill opens and closes the connection itself, so no Open call is needed on this
                // path.
                adapter.SelectCommand.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                // The result table is named "ds" and is the only table, so callers read Tables[0].
                adapter.Fill(ds, "ds");
                return ds;
            }
        }

        public int ExcueNoQuery(string SQLString)
        {
            return ExecuteSql(SQLString);
        }

        /// <summary>
        /// 执行带一个图像参数 @image 的语句
        /// </summary>
        public int Write(string SQLString, byte[] fs)
        {
            // The SQL text must contain @image; fs is bound to it as an image value.
            return ExecuteSql(SQLString, new SqlParameter("@image", SqlDbType.Image) { Value = fs });
        }

        public int ExecuteSql(string SQLString, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                cmd.Parameters.AddRange(parameters);
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 第一行第一列
        /// </summary>
        public object GetFirstCell(string SQLString, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                cmd.Parameters.AddRange(parameters);
                connection.Open();
                // ExecuteScalar gives null when there is no row and DBNull when the first cell is
                // NULL.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 第一行第一列，空值为 null
        /// </summary>
        public object GetSingle(string SQLString)
        {
            object obj = GetFirstCell(SQLString);
            // Both cases become null, so callers test only for null.
            return obj == DBNull.Value ? null : obj;
        }

        /// <summary>
        /// 第一行第 i 列的文本，无行时为空串
        /// </summary>
        public string sqltoname(string SQLString, int i)
        {
            DataTable dt = Query(SQLString).Tables[0];
            // With no rows, the empty string is returned and i is never checked; with a row, i
            // must be a valid column index or the indexer throws.
            return dt.Rows.Count > 0 ? dt.Rows[0][i].ToString() : "";
        }

        /// <summary>
        /// 第 pageIndex 页（从 1 起）的分页语句（OFFSET/FETCH，SQL Server 2012 起；the one caller passes type 3）
        /// </summary>
        public static string GetPageSql(string sql, string orderBy, int pageSize, int pageIndex, int type)
        {
            // Example: pageSize 20 and pageIndex 3 give "offset 40 rows fetch next 20 rows only".
            // sql must not carry its own ORDER BY, and pageIndex 0 gives a negative offset that
            // SQL Server rejects.
            return sql + " order by " + orderBy + " offset " + (pageIndex - 1) * pageSize + " rows fetch next " + pageSize + " rows only";
        }

        /// <summary>
        /// 语句 sql（查询表 tableName）的记录数语句
        /// </summary>
        public static string GetFindRecordCountSql(string tableName, string sql)
        {
            // SQL Server requires an alias on a derived table, and tableName supplies it. For
            // example, ("t", "select * from x") gives "select count(1) from (select * from x) t".
            return "select count(1) from (" + sql + ") " + tableName;
        }
    }
}
