/*
 * Looks up and maintains back-office users in Belrator_User and, in the methods whose names end in
 * "one", dealer users in Belrator_DealersUser, along with their permission categories and rights.
 * Queries skip rows flagged Deleted, and most also skip SysType 8; deleting a user sets that flag
 * instead of removing the row. The existence checks share one helper that reads a count, and the
 * fuzzy searches share one helper that adds a code or name filter. Several methods run SQL text
 * built by the caller as it is.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_User（主管端用户Belrator_User；方法名带one的对应订货端Belrator_DealersUser）
    /// 权限分类Sort：A至F1为前台（手机端），G及以后为后台
    /// </summary>
    public class Belrator_User
    {
        public Belrator_User()
        { }

        private static bool Exists(string sql, SqlParameter[] parameters)
        {
            // The query must return a count in its first cell; any value above zero means true.
            return int.Parse(DbHelperSQL.Query(sql, parameters).Tables[0].Rows[0][0].ToString()) > 0;
        }

        /// <summary>
        /// 编码（TypeID_）是否存在
        /// </summary>
        public bool IFexist(string code)
        {
            return Exists("select count(1) from Belrator_User where TypeID_=@TypeID_ and Deleted=0", new SqlParameter[] { new SqlParameter("@TypeID_", code) });
        }

        /// <summary>
        /// 姓名（LoginName）是否存在
        /// </summary>
        public bool IFexistName(string Name)
        {
            return Exists("select count(1) from Belrator_User where LoginName=@LoginName and Deleted=0", new SqlParameter[] { new SqlParameter("@LoginName", Name) });
        }

        public bool IFexistone(string code)
        {
            return Exists("select count(1) from Belrator_DealersUser where TypeID_=@TypeID_ and Deleted=0", new SqlParameter[] { new SqlParameter("@TypeID_", code) });
        }

        /// <summary>
        /// 按Num删除用户（置Deleted）
        /// </summary>
        public bool deluser(int count)
        {
            // count holds the Num of the user to flag; the result is true when a row was updated.
            return DbHelperSQL.ExecuteSql("update Belrator_User set Deleted=1 where Num=@Num", new SqlParameter[] { new SqlParameter("@Num", count) }) > 0;
        }

        /// <summary>
        /// 有效员工下拉框数据
        /// </summary>
        public DataTable GetBaiduEmpSelect()
        {
            // Keeps only users that are not deleted, not stopped and not SysType 8, ordered by
            // LoginID for the drop-down.
            return DbHelperSQL.Query("select LoginID,LoginName from Belrator_User where SysType<>8 and Deleted=0 and IsStop=0 order by LoginID").Tables[0];
        }

        /// <summary>
        /// 用户登录设置列表
        /// </summary>
        public DataTable SqlStrLoginUserSet(string EditionType)
        {
            return DbHelperSQL.Query("select Num,LoginID,LoginName,TypeID_,IsStop,WeiXinIsStop,loginset from Belrator_User where SysType<>8 and Deleted=0 order by Num").Tables[0];
        }

        public DataTable SqlStrLoginUserSetone(string EditionType)
        {
            return DbHelperSQL.Query("select Num,LoginID,LoginName,TypeID_,IsStop,WeiXinIsStop,loginset from Belrator_DealersUser where SysType<>8 and Deleted=0 order by Num").Tables[0];
        }

        public DataTable GetAllmohuEmployee(string editionname, string type, string typetext)
        {
            // Delegates to belrator_timepromotion, which runs this query.
            return new belrator_timepromotion().GetAllmohuEmployee(editionname, type, typetext);
        }

        /// <summary>
        /// 有效用户列表，type为1按编码、2按姓名模糊查询
        /// </summary>
        public DataTable GetUserList(string EditionType, string type, string typetext)
        {
            return Mohu("select Num,LoginID,LoginName,TypeID_,FullName,ETypeID_,EFullName,IsStop,Say,Comment from Belrator_User where SysType<>8 and Deleted=0 and IsStop=0", type, typetext);
        }

        private static DataTable Mohu(string sql, string type, string typetext)
        {
            // Type "1" filters on code and "2" on name; any other value adds no filter, so every
            // row the base SQL allows is returned.
            if (type == "1")
            {
                sql += " and TypeID_ like @Text";
            }
            else if (type == "2")
            {
                sql += " and LoginName like @Text";
            }
            // The text is wrapped in % on both sides, so "ab" matches any value containing ab; a
            // null typetext becomes "%%", which matches every non-null value.
            return DbHelperSQL.Query(sql + " order by Num", new SqlParameter[] { new SqlParameter("@Text", "%" + typetext + "%") }).Tables[0];
        }

        public DataTable GetBelratorUser(string LOGINID)
        {
            // Unlike the list queries, this keeps stopped users and SysType 8 users and drops only
            // deleted ones.
            return DbHelperSQL.Query("select * from Belrator_User where LoginID=@LoginID and Deleted=0", new SqlParameter[] { new SqlParameter("@LoginID", LOGINID) }).Tables[0];
        }

        public DataTable GetBelratorUser()
        {
            return DbHelperSQL.Query("select * from Belrator_User where SysType<>8 and Deleted=0 order by Num").Tables[0];
        }

        /// <summary>
        /// 按LoginID取用户（含已停用）
        /// </summary>
        public DataTable GetBelratorUserbyllid(string loginid)
        {
            // There is no Deleted filter, so deleted users are found as well.
            return DbHelperSQL.Query("select * from Belrator_User where LoginID=@LoginID", new SqlParameter[] { new SqlParameter("@LoginID", loginid) }).Tables[0];
        }

        public bool ExecSql(string sqlstr)
        {
            // True whenever the statement completes, even when it changes no row.
            return DbHelperSQL.ExecuteSql(sqlstr) >= 0;
        }

        public bool ExecAddUserSql(string sqlstr, string sql1)
        {
            // Both statements run as one batch, sqlstr first.
            return DbHelperSQL.ExecuteSql(sqlstr + "; " + sql1) >= 0;
        }

        public bool DeleteandUpdate(string strsql)
        {
            return DbHelperSQL.ExecuteSql(strsql) >= 0;
        }

        /// <summary>
        /// 模糊查询Belrator_User，type为1按编码、2按姓名
        /// </summary>
        public DataTable GetMohuBelratorUser(string type, string typetext)
        {
            return Mohu("select * from Belrator_User where SysType<>8 and Deleted=0", type, typetext);
        }

        public DataTable GetAllEmployee(string editionname, string parid)
        {
            return new belrator_timepromotion().GetAllEmployee(editionname, parid);
        }

        public DataTable GetTypeIdEmployee(string editionname, string typeid)
        {
            return new belrator_timepromotion().GetoneeEmployee(editionname, typeid);
        }

        private static DataTable LimitType(string table, string where)
        {
            // Sort is compared as text, so 'A' to 'F1' fall below 'G' and categories from 'G'
            // onward fall at or above it; group by yields each Sort and SortName pair once.
            return DbHelperSQL.Query("select Sort,SortName from " + table + " where Deleted=0 and " + where + " group by Sort,SortName order by Sort").Tables[0];
        }

        public DataTable Belrator_UserLimitTypeByQiantai()
        {
            return LimitType("Belrator_UserLimitType", "Sort<'G'");
        }

        public DataTable Belrator_UserLimitTypeByQiantaione()
        {
            return LimitType("Belrator_DealersUserLimitType", "Sort<'G'");
        }

        public DataTable Belrator_UserLimitTypeByhoutaione()
        {
            return LimitType("Belrator_DealersUserLimitType", "Sort>='G'");
        }

        public DataTable Belrator_UserLimitTypeByhoutai()
        {
            return LimitType("Belrator_UserLimitType", "Sort>='G'");
        }

        private static DataTable UserLimit(string sql, string SetUserTypeID, string sort)
        {
            // Both parameters are always bound so that every caller's SQL can share this helper; a
            // null sort becomes "", and SQL that names no @Sort leaves it unused. Rows are ordered
            // by Sort, then Num.
            return DbHelperSQL.Query(sql + " order by Sort,Num", new SqlParameter[] { new SqlParameter("@TypeID_", SetUserTypeID), new SqlParameter("@Sort", sort ?? "") }).Tables[0];
        }

        /// <summary>
        /// 用户某分类下的权限（前台）
        /// </summary>
        public DataTable Belrator_UserLimitBysort(string SetUserTypeID, string sort, string editionname)
        {
            return UserLimit("select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,SortNum from Belrator_UserLimit where Deleted=0 and TypeID_=@TypeID_ and Sort=@Sort", SetUserTypeID, sort);
        }

        /// <summary>
        /// 用户的后台权限
        /// </summary>
        public DataTable Belrator_UserLimit(string SetUserTypeID)
        {
            // Back-office rights only: every category from G onward.
            return UserLimit("select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,SortNum from Belrator_UserLimit where Deleted=0 and TypeID_=@TypeID_ and Sort>='G'", SetUserTypeID, null);
        }

        public DataTable Belrator_UserLimitBysortone(string SetUserTypeID, string sort, string editonname)
        {
            // Same as the front-end query, but on the dealer tables and without the SortNum
            // column.
            return UserLimit("select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment from Belrator_DealersUserLimit where Deleted=0 and TypeID_=@TypeID_ and Sort=@Sort", SetUserTypeID, sort);
        }

        /// <summary>
        /// 服务器存储过程版本号
        /// </summary>
        public DataTable GetSqlProcedure_SerEdition()
        {
            // Each matching Belrator_Sysdata row yields one TypeValues value; the table is empty
            // when none is stored.
            return DbHelperSQL.Query("select TypeValues from Belrator_Sysdata where TypeName='SqlProcedureEdition'").Tables[0];
        }

        /// <summary>
        /// 编码、姓名或员工是否已被其他有效用户使用；flag为"0"时新增，否则修改Num为num的用户
        /// </summary>
        public bool IsRepeatUser(string loginCode, string loginName, string num, string flag, string LoginID)
        {
            // A clash with an active user on any one of code, name or LoginID counts as a repeat.
            string sql = "select count(1) from Belrator_User where Deleted=0 and (TypeID_=@TypeID_ or LoginName=@LoginName or LoginID=@LoginID)";
            if (flag != "0")
            {
                // When editing, the edited user's own row is left out by comparing Num as text:
                // num "15" excludes the row whose Num is 15, so saving unchanged values is not
                // reported as a repeat.
                sql += " and CAST(Num AS varchar(20))<>@Num";
            }
            return Exists(sql, new SqlParameter[] { new SqlParameter("@TypeID_", loginCode), new SqlParameter("@LoginName", loginName), new SqlParameter("@LoginID", LoginID), new SqlParameter("@Num", num ?? "") });
        }
    }
}
