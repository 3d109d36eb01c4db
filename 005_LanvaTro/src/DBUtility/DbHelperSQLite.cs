using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Maticsoft.DBUtility
{
    /// <summary>
    /// SQLite 数据访问：Query 读 appSettings "SQLiteConnectionString" 所指的版本列表库 (首次由 App_Data/EditionList.sql 建成)
    /// </summary>
    public abstract class DbHelperSQLite
    {
        public static string connectionString = ConfigurationManager.AppSettings["SQLiteConnectionString"];

        public static DataSet Query(string SQLString)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // 版本列表库尚无表 (新机器上首次打开) 时, 由站点 App_Data 下的 EditionList.sql 建表并写入版本
                if (Convert.ToInt32(new SQLiteCommand("select count(*) from sqlite_master", connection).ExecuteScalar()) == 0)
                {
                    new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "EditionList.sql")), connection).ExecuteNonQuery();
                }
                DataSet ds = new DataSet();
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
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(new SQLiteCommand(SQLString, connection, trans));
                    SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
                    adapter.InsertCommand = builder.GetInsertCommand();
                    adapter.InsertCommand.Transaction = trans;
                    adapter.Update(ds.Tables[0]);
                    trans.Commit();
                }
            }
        }
    }
}
