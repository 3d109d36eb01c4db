/*
 * Queries the LFKqnew database for ZTinfo rows by virtualname, or for the stationno and ztinfo
 * columns of uzbinfo rows by station number, returning the first result table.
 */
using System;
using System.Data;
using DBUtility.DBManager;

namespace BLL
{
    public class NewLoginBLL
    {
        public NewLoginBLL()
        {
        }
        /// <summary>
        ///验证登录账号是否合法
        /// </summary>
        /// <param name="virtualname">登录账户</param>

        public DataTable getZTInfo(string virtualname)
        {
            if (!string.IsNullOrEmpty(virtualname))
                return SQLDBManger.getDbHelper(ConfigDBEnum.LFKqnew).Query(string.Format("select * from {0} where {1}='{2}'", "ZTinfo", "virtualname", escapeSql(virtualname))).Tables[0];
            else
                return SQLDBManger.getDbHelper(ConfigDBEnum.LFKqnew).Query("select * from ZTinfo").Tables[0];
        }

        public DataTable getZTInfoWithZTCode(string ZTCode)
        {
            // A null code formats as empty text, so the query matches stationno=''.
            return SQLDBManger.getDbHelper(ConfigDBEnum.LFKqnew).Query(string.Format("select stationno,ztinfo from {0} where {1}='{2}'", "uzbinfo", "stationno", escapeSql(ZTCode))).Tables[0];
        }

        private static string escapeSql(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil inside the quoted literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
