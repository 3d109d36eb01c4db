/*
 * Static SQLite access. Query reads the database named in configuration, while ExecuteSqlUpte
 * writes to a database the caller names, so the two can touch different files.
 */
using System.Configuration;
using System.Data;
using System.Data.SQLite;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// SQLite 数据访问：Query 读 appSettings "SQLiteConnectionString" 所指的库
    /// </summary>
    public abstract class DbHelperSQLite
    {
        /// <summary>
        /// Read once, when the class is first used; later configuration changes are not seen by
        /// this field.
        /// </summary>
        public static string connectionString = ConfigurationManager.AppSettings["SQLiteConnectionString"];

        public static DataSet Query(string SQLString)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself.
                new SQLiteDataAdapter(SQLString, connection).Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 把 ds 第一张表中新增的行，在一个事务里插入 SQLite 库 connectstr 中 SQLString 所查的表
        /// </summary>
        public static void ExecuteSqlUpte(string SQLString, DataSet ds, string connectstr)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectstr))
            {
                connection.Open();
                using (SQLiteTransaction trans = connection.BeginTransaction())
                {
                    // The select text tells the command builder which table and columns to use
                    // when it derives the INSERT.
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(new SQLiteCommand(SQLString, connection, trans));
                    SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                    // Only an insert command is set, so rows in Added state are written; modified
                    // or deleted rows in the table make Update throw.
                    adapter.InsertCommand = builder.GetInsertCommand();
                    adapter.InsertCommand.Transaction = trans;
                    adapter.Update(ds.Tables[0]);
                    // If Update throws, Commit is skipped and disposing the transaction rolls it
                    // back, so no row of the batch is kept.
                    trans.Commit();
                }
            }
        }
    }
}
