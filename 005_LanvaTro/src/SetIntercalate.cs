/*
 * Manages the account-set records in Belrator_ZT, and reads edition lists and server database
 * names. Belrator_ZT is read and written through DbHelperSQL's QuerytestNew and ExecuteSqltestNew.
 * Other SQL Server work goes through ExecuteSql, sql_tabletext and sql_table, and the edition
 * lists are read from SQLite through DbHelperSQLite. Single values are quoted through SqlText,
 * while strWhere clauses and the text given to GetLoginUserSqlStr are appended as given.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:SetIntercalate
	/// </summary>
	public class SetIntercalate
    {
        /// <summary>
        /// 看是库系统里否存在数据
        /// </summary>
        public DataTable GetdatabseSql(string sqldatatbase)
        {
            DataTable Dt = new DataTable();
            // Only rows whose State is '0' count. At most one row comes back, so an empty table
            // means no matching database name.
            string sqlStr = " select top 1 * from Belrator_ZT where State='0' and sqldatatbase='" + SqlText(sqldatatbase) + "'";
            Dt=DbHelperSQL.QuerytestNew(sqlStr).Tables[0];
            return Dt;
        }

        public Boolean GetezistList(string name)
        {
            Boolean blo = false;
            DataTable Dt = new DataTable();
            // Returns true when any State '0' row has this name. UifZTinfo makes the same name
            // check without the State filter.
            string sqlStr = " select * from Belrator_ZT where State='0' and ZTname='" + SqlText(name) + "'";
            Dt = DbHelperSQL.QuerytestNew(sqlStr).Tables[0];
            if (Dt.Rows.Count > 0)
            {
                blo = true;
            }
            else
            {
                blo = false;
            }
            return blo;
        }
        /// <summary>
        /// 数据库是否存在数据
        /// </summary>
        public DataTable GetezistSql(string ztcode)
        {
            DataTable Dt = new DataTable();
            string sqlStr = " select top 1 * from Belrator_ZT where State='0' and ZTCode='" + SqlText(ztcode) + "'";
            Dt=DbHelperSQL.QuerytestNew(sqlStr).Tables[0];
            return Dt;
        }

        /// <summary>
        /// 获取5条主题列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetList()
        {
            DataTable Dt = new DataTable();
            // Returns at most five State '0' rows that have EditionType other than '2' and an
            // empty or NULL Virtual, in Nub order. In SQL, a row with a NULL EditionType also
            // fails the != test.
            string sqlStr = " select top 5 * from Belrator_ZT where State='0' AND EditionType!='2' AND (Virtual='' or  Virtual is null) order by Nub ";
            Dt = DbHelperSQL.QuerytestNew(sqlStr).Tables[0];
            return Dt;
        }

        /// <summary>
        /// 1，修改数据引用
        /// </summary>
        public Boolean UpdateBelrator_Servers(string SqlDbs)
        {
            int i = -1;

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();

            // The update runs only if the user table Belrator_Servers exists in the connected
            // database. It sets SqlDbs on every row.
            strSql.Append(" IF exists (Select * From dbo.sysobjects where ");

            // object_id resolves the name, and xtype 'U' limits the match to a user table.
            strSql.Append(" id = object_id(N'[dbo].[Belrator_Servers]') And xtype='U')");

            strSql.Append(" Begin ");

            strSql.Append(" Update Belrator_Servers  Set SqlDbs='" + SqlText(SqlDbs) + "';");

            strSql.Append(" End ");

            i = DbHelperSQL.ExecuteSql(strSql.ToString());
            // Returns true when at least one row was affected.
            return i > 0 ? true : false;

        }


        /// <summary>
        /// 获得数据列表版本列表
        /// </summary>
        public DataTable GetListData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Num,Sort,UserCode,FullName,Deleted,Say,COMMENT ");
            strSql.Append(" FROM EditionType ");
            // A null strWhere throws on Trim. An empty or blank value returns every row, and any
            // other value is used as the WHERE clause without change.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQLite.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获得数据列表版本类型列表
        /// </summary>
        public DataTable GetTypeListData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Num,Sort,Name,TypeNum,Edition,FullName,DBVer,Deleted,Say,xu,COMMENT ");
            // Same pattern as GetListData, read from the SQLite EditionList table.
            strSql.Append(" FROM EditionList ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQLite.Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取版本类型的所有数据库
        /// </summary>
        /// <returns></returns>
        public DataTable sysdatabases(string DefaultDbs)
        {
            string StrSql = "";
            // "new" lists only non-system databases, sorted by name. Any other value lists every
            // database, system ones included, in no set order.
            if (DefaultDbs == "new")
            {
                StrSql = "Select name  From sysdatabases where name not in('master','model','msdb','northwind','pubs','tempdb') order by name";
            }
            else
            {
                StrSql = "Select name  From sysdatabases ";
            }
            DataTable Dt = new DataTable();
            DbHelperSQL.sql_tabletext(StrSql, Dt);
            return Dt;
        }


        /// <summary>
        /// 增加主题信息
        /// </summary>
        public Boolean AddZTinfo(string ZTCode, string ZTname, string EditionType, string EditionName, string ShowEditionName, string SqlDatatBase)
        {
            int i = 0;
            Boolean Blo = false;
            // New records get State '0', which makes them visible to the State '0' lookups above.
            string strsql = " insert into Belrator_ZT(ZTCode,ZTname,EditionType,EditionName,ShowEditionName,SqlDatatBase,State) values ('" + SqlText(ZTCode) + "','" + SqlText(ZTname) + "','" + SqlText(EditionType) + "','" + SqlText(EditionName) + "','" + SqlText(ShowEditionName) + "','" + SqlText(SqlDatatBase) + "','0') ";
            i = DbHelperSQL.ExecuteSqltestNew(strsql);
            if (i > 0)
            {
                Blo = true;
            }
            return Blo;
        }
        /// <summary>
        /// 判断主题是否存在
        /// </summary>
        /// <returns></returns>
        public Boolean UifZTinfo(string ZTname)
        {
            Boolean blo = false;
            // Matches a name whatever its State, so records with a State other than '0' are also
            // counted.
            string sqlstr = " select * from  Belrator_ZT where ztname='" + SqlText(ZTname) + "' ";
            DataTable dt = DbHelperSQL.QuerytestNew(sqlstr).Tables[0];
            if (dt.Rows.Count > 0)
            {
                blo = true;
            }
            return blo;
        }
        /// <summary>
        /// 更新主题信息
        /// </summary>
        public Boolean UpdateZTinfo(string ZTCode, string ZTname, string EditionType, string EditionName, string ShowEditionName, string SqlDatatBase)
        {
            int i = 0;
            Boolean Blo = false;
            // The row is chosen by ZTCode, which itself is never changed here. The method returns
            // false when no record has that code.
            string strsql = " update Belrator_ZT set ZTname='" + SqlText(ZTname) + "',EditionType='" + SqlText(EditionType) + "',EditionName='" + SqlText(EditionName) + "',ShowEditionName='" + SqlText(ShowEditionName) + "',SqlDatatBase='" + SqlText(SqlDatatBase) + "' where  ZTCode='" + SqlText(ZTCode) + "'";
            i = DbHelperSQL.ExecuteSqltestNew(strsql);
            if (i > 0)
            {
                Blo = true;
            }
            return Blo;
        }

        /// <summary>
        /// 删除主题信息
        /// </summary>
        public Boolean DELZTinfo(string ZTCode)
        {
            int i = 0;
            Boolean Blo = false;
            // Removes the record outright, whatever its State.
            string strsql = " delete from  Belrator_ZT  where  ZTCode='" + SqlText(ZTCode) + "'";
            i = DbHelperSQL.ExecuteSqltestNew(strsql);
            if (i > 0)
            {
                Blo = true;
            }
            return Blo;
        }

        /// <summary>
        /// 完整性账套初始化时使用，所有其他数据库备份还原使用此方法
        /// </summary>
        public DataTable GetLoginUserSqlStr(string sqlstr)
        {
            DataTable dt = new DataTable();
            // The caller's SQL text is executed as given, and its result fills dt.
            DbHelperSQL.sql_table(sqlstr, dt);
            return dt;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Same quote doubling as in Install: a null input returns null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
