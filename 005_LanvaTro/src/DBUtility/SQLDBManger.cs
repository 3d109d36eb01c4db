using System.Collections.Generic;
using System.Data.SqlClient;

namespace DBUtility.DBManager
{
    /// <summary>
    /// 配置库
    /// </summary>
    public enum ConfigDBEnum
    {
        BRIRERIA,
        LFKqnew
    }

    /// <summary>
    /// 每个数据库名一个 DbHelperSQL：数据库在 PubConstant.ConnectionString 所指的服务器上; 空的库名即该设置所指的库 (系统库)
    /// </summary>
    public class SQLDBManger
    {
        private static readonly Dictionary<string, DbHelperSQL> helpers = new Dictionary<string, DbHelperSQL>();

        public static DbHelperSQL getDbHelper(string DbName)
        {
            lock (helpers)
            {
                DbHelperSQL helper;
                if (!helpers.TryGetValue(DbName, out helper))
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(PubConstant.ConnectionString);
                    if (DbName != "") builder.InitialCatalog = DbName;
                    helper = new DbHelperSQL { connectionString = builder.ConnectionString };
                    helpers.Add(DbName, helper);
                }
                return helper;
            }
        }

        public static DbHelperSQL getDbHelper(ConfigDBEnum db)
        {
            return getDbHelper(db.ToString());
        }
    }
}
