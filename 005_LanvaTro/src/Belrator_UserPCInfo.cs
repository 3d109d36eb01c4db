/*
 * Reads and writes Belrator_UserPCInfo rows keyed by SysID, and fetches the highest-numbered
 * Belrator_ImieInfo row. Each statement is built as text, with values passed through Sql to double
 * their quotes, and is run through DbHelperSQL's test variants.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_UserPCInfo
    /// </summary>
    public class Belrator_UserPCInfo
    {
        private static string Sql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one row with all ten columns as quoted string literals. Returns true only when
        /// the helper reports a positive row count.
        /// </summary>
        public bool savedata(string SysID, string Compary, string Industry, string Area, string Person, string Mobile, string PCUrl, string PCPort, string Comment,string WXSerUrl)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrator_UserPCInfo(SysID,Compary,Industry,Area,Person,Mobile,PCUrl,PCPort,Comment,WXSerUrl)values");

            strSql.Append(" ('" + Sql(SysID) + "','" + Sql(Compary) + "','" + Sql(Industry) + "','" + Sql(Area) + "','" + Sql(Person) + "','" + Sql(Mobile) + "','" + Sql(PCUrl) + "','" + Sql(PCPort) + "','" + Sql(Comment) + "','" + Sql(WXSerUrl) + "')");
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSqltest(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites every column except SysID on the rows whose SysID matches. Returns false when
        /// the helper reports no rows, e.g. for a SysID that savedata has not yet stored.
        /// </summary>
        public bool updata(string SysID, string Compary, string Industry, string Area, string Person, string Mobile, string PCUrl, string PCPort, string Comment, string WXSerUrl)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrator_UserPCInfo set Compary='"+Sql(Compary)+"',Industry='"+Sql(Industry)+"',Area='"+Sql(Area)+"',Person='"+Sql(Person)+"',Mobile='"+Sql(Mobile)+"',PCUrl='"+Sql(PCUrl)+"',PCPort='"+Sql(PCPort)+"',Comment='"+Sql(Comment)+"',WXSerUrl='"+Sql(WXSerUrl)+"' where SysID='"+Sql(SysID)+"';");
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSqltest(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public DataTable getdatatable(string where)
        {
            DataTable tb = new DataTable();
            StringBuilder strSql = new StringBuilder();
            // where is appended as is, without quote doubling, so the caller must pass a complete,
            // non-empty condition such as SysID='A1'.
            strSql.Append("select * from Belrator_UserPCInfo where "+where);
            return Maticsoft.DBUtility.DbHelperSQL.Querytest(strSql.ToString()).Tables[0];
        }

        public DataTable GetRegisterID()
        {
            // Sorting by Num descending and keeping one row leaves the row with the largest Num,
            // or no rows when the table is empty.
            string strsql = " select top 1 * from Belrator_ImieInfo ORDER by Num DESC ";
            return Maticsoft.DBUtility.DbHelperSQL.Querytest(strsql).Tables[0];
        }
    }
}
