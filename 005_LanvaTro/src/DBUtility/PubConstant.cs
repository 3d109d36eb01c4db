using System;
using System.Configuration;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// Web.config 中的连接字符串与设置
    /// </summary>
    public class PubConstant
    {
        /// <summary>
        /// appSettings "ConnectionString": the SQL Server that holds every database the site opens.
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }

        /// <summary>
        /// appSettings value of the key.
        /// </summary>
        public static string GetConnectionString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// connectionStrings entry of the key, pointed at the database DbName.
        /// </summary>
        public static string GetConnectionString(string key, string DbName)
        {
            return new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[key].ConnectionString) { InitialCatalog = DbName }.ConnectionString;
        }

        public static int GetConnectionStringInt(string key)
        {
            return Convert.ToInt32(GetConnectionString(key));
        }
    }
}
