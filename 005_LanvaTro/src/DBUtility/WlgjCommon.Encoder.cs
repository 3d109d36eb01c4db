/*
 * CommandInfo carries raw SQL text. DbHelper opens a connection with the string that
 * SQLDBManger.getDbHelper gives for DbName, runs that text without parameters, and loads the
 * returned rows into a DataTable.
 */
using System.Data;
using System.Data.SqlClient;

namespace WlgjCommon.Encoder
{
    /// <summary>
    /// 一条 SQL 命令
    /// </summary>
    public class CommandInfo
    {
        public string CommandText;

        public CommandInfo(string commandText)
        {
            CommandText = commandText;
        }
    }

    public class DbHelper
    {
        /// <summary>
        /// 在数据库 DbName（SQLDBManger 的库）上执行命令，返回结果表（无结果集时为空表）
        /// </summary>
        public static DataTable ExecuteDataTable(string DbName, CommandInfo cmdInfo)
        {
            using (SqlConnection connection = new SqlConnection(global::DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).connectionString))
            using (SqlCommand cmd = new SqlCommand(cmdInfo.CommandText, connection))
            {
                connection.Open();
                DataTable dt = new DataTable();
                // Load reads the reader through before the connection is disposed at the end of
                // the using block.
                dt.Load(cmd.ExecuteReader());
                return dt;
            }
        }
    }
}
