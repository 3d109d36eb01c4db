/*
 * Reads and edits the attendance calendar: single dates marked as rest or overtime days in
 * Belrator_UserKaoQinDate, and the weekly working days kept as a digit string in
 * Belrator_UserKaoQinSet. The date checks compare dates as stored text, so callers must pass them
 * in the same format.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_UserKaoQin（考勤日历）
    /// Belrator_UserKaoQinDate.Type：1为休息日，2为加班（上班）日；Belrator_UserKaoQinSet.KaoqinWeeks为每周上班的星期数字（1至7）
    /// </summary>
    public class Belrator_UserKaoQin
    {
        public Belrator_UserKaoQin()
        { }

        private static bool Exists(string sql, params SqlParameter[] parameters)
        {
            return int.Parse(DbHelperSQL.Query(sql, parameters).Tables[0].Rows[0][0].ToString()) > 0;
        }

        /// <summary>
        /// 某月（yyyy-MM）某类型的日期
        /// </summary>
        public DataTable GETdAY(string TYPE, string month)
        {
            // The month is used as a text prefix: month plus "%" matches every KaoqinDate that
            // starts with it, ordered by date.
            return DbHelperSQL.Query("select KaoqinDate,Type from Belrator_UserKaoQinDate where Type=@Type and KaoqinDate like @Month order by KaoqinDate", new SqlParameter[] { new SqlParameter("@Type", TYPE), new SqlParameter("@Month", month + "%") }).Tables[0];
        }

        /// <summary>
        /// 考勤周期（每周上班的星期）
        /// </summary>
        public string GetZHOUQI()
        {
            DataTable dt = DbHelperSQL.Query("select top 1 KaoqinWeeks from Belrator_UserKaoQinSet order by Num").Tables[0];
            // The first set row by Num wins; the result is "" when no row is stored.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// 星期数字是否在考勤周期内
        /// </summary>
        public bool ifweeks(string weeks)
        {
            // This is a substring test: with KaoqinWeeks "12345", weeks "3" matches and "6" does
            // not.
            return Exists("select count(1) from Belrator_UserKaoQinSet where KaoqinWeeks like @Weeks", new SqlParameter[] { new SqlParameter("@Weeks", "%" + weeks + "%") });
        }

        public bool delete(string date, string type)
        {
            // True even when no row matched.
            return DbHelperSQL.ExecuteSql("delete from Belrator_UserKaoQinDate where KaoqinDate=@KaoqinDate and Type=@Type", new SqlParameter[] { new SqlParameter("@KaoqinDate", date), new SqlParameter("@Type", type) }) >= 0;
        }

        /// <summary>
        /// 日期是否为休息日
        /// </summary>
        public bool ifdate(string weeks)
        {
            // Type '1' marks a rest day; weeks holds the date text to match.
            return Exists("select count(1) from Belrator_UserKaoQinDate where KaoqinDate=@KaoqinDate and Type='1'", new SqlParameter[] { new SqlParameter("@KaoqinDate", weeks) });
        }

        /// <summary>
        /// 日期是否为加班日
        /// </summary>
        public bool ifdatejiaban(string weeks)
        {
            // The same check for Type '2', an overtime day.
            return Exists("select count(1) from Belrator_UserKaoQinDate where KaoqinDate=@KaoqinDate and Type='2'", new SqlParameter[] { new SqlParameter("@KaoqinDate", weeks) });
        }
    }
}
