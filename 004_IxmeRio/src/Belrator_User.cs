/*
 * Wraps a LanvaTro.Belrator_User data object and exposes user lookups, name and code existence
 * checks, permission-category and permission-list queries, and direct SQL execution. Nearly every
 * method hands its arguments unchanged to the same-named data method and returns that result. The
 * three permission-copy methods work differently. Each one escapes both IDs with SqlText and
 * builds a batch that first deletes the target user's rows, then re-inserts the source user's rows
 * under the target's ID. It passes the batch to the data object's DeleteandUpdate and returns its
 * bool.
 */
using System;
using System.Data;
using System.Linq;

namespace IxmeRio
{
    public class Belrator_User
    {
        /// <summary>
        /// The data object is created with each wrapper and never replaced, so all calls on one
        /// instance share it; the wrapper holds no other state.
        /// </summary>
        private readonly LanvaTro.Belrator_User dal = new LanvaTro.Belrator_User();

        /// <summary>
        /// Nothing to set up here; the field initializer has already created the data object.
        /// </summary>
        public Belrator_User()
        { }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null comes back as null, and concatenating null in C# adds nothing, so
        /// a null ID ends up as an empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 确认编码是否存在
        /// </summary>
        public bool IFexist(string code)
        {
            return dal.IFexist(code);
        }

        /// <summary>
        /// 确认姓名是否存在
        /// </summary>
        public bool IFexistName(string Name)
        {
            return dal.IFexistName(Name);
        }

        public bool IFexistone(string code)
        {
            return dal.IFexistone(code);
        }

        public bool deluser(int count)
        {
            return dal.deluser(count);
        }

        //获取会员及员工列表做为下拉框数据
        public DataTable GetBaiduEmpSelect()
        {
            return dal.GetBaiduEmpSelect();
        }

        public DataTable SqlStrLoginUserSetone(string EditionType)
        {
            return dal.SqlStrLoginUserSetone(EditionType);
        }
        public DataTable SqlStrLoginUserSet(string EditionType)
        {
            return dal.SqlStrLoginUserSet(EditionType);
        }
        public DataTable GetAllmohuEmployee(string editionname, string type, string typetext)
        {
            return dal.GetAllmohuEmployee(editionname, type, typetext);
        }
        public DataTable GetUserList(string EditionType, string type, string typetext)
        {
            return dal.GetUserList(EditionType, type, typetext);
        }

        /// <summary>
        /// Two overloads: this one passes LOGINID as a filter, the one below passes nothing; which
        /// rows each returns is decided by the data object.
        /// </summary>
        public DataTable GetBelratorUser(string LOGINID)
        {
            return dal.GetBelratorUser(LOGINID);
        }

        public DataTable GetBelratorUser()
        {
            return dal.GetBelratorUser();
        }
        public DataTable GetBelratorUserbyllid(string loginid)
        {
            return dal.GetBelratorUserbyllid(loginid);
        }
        /// <summary>
        /// The SQL text goes to the data object as given; unlike the copy methods below, nothing
        /// here escapes values, so callers must quote and escape any values they splice in.
        /// </summary>
        public bool ExecSql(string sqlstr)
        {
            return dal.ExecSql(sqlstr);
        }

        /// <summary>
        /// Passes both statements on in the same order; how they are run together is left to the
        /// data object.
        /// </summary>
        public bool ExecAddUserSql(string sqlstr, string sql1)
        {
            return dal.ExecAddUserSql(sqlstr, sql1);
        }

        public bool DeleteandUpdate(string _LoginID, string FromID)
        {
            // Both IDs are escaped before any concatenation, so every place they appear in the
            // batch below gets the escaped form.
            _LoginID = SqlText(_LoginID);
            FromID = SqlText(FromID);
            // The target's Belrator_UserLimit rows are deleted first, then every row whose TypeID_
            // is FromID is copied with _LoginID written into TypeID_ and the other twelve columns
            // kept. Deleting first means a repeated copy replaces the target's rows instead of
            // duplicating them. Run in the order written, equal IDs would delete the source rows
            // before the copy, leaving none.
            string strsql = "delete from Belrator_UserLimit where TypeID_ ='" + _LoginID + "';" +
                "insert into Belrator_UserLimit(TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Deleted,Comment,Feld1,Feld2,Feld3,Feld4,Feld5)  " +
            "select '" + _LoginID + "',Sort,SortName,LimitType,LimitName,LimitValue,Deleted,Comment,Feld1,Feld2,Feld3,Feld4,Feld5 from Belrator_UserLimit" +
            " WHERE TypeID_='" + FromID + "'";

            // The whole batch goes over as one string, so the caller gets a single bool and no
            // result per statement.
            return dal.DeleteandUpdate(strsql);

        }
        //增加用户信息库权限继承
        public bool DeleteandUpdateInfo(string _LoginID, string FromID)
        {
            _LoginID = SqlText(_LoginID);
            FromID = SqlText(FromID);
            // The same delete-then-copy pattern covers five right tables (sright, kright, aright,
            // bright, pright), all keyed by etypeid. All five deletes come first, then five
            // inserts copy rightid and rstate from FromID's rows. xiwamaxtime is not copied but
            // set to the current local time in yyyy-MM-dd HH:mm:ss form. DateTime.Now is read once
            // per insert, so the five stamps can differ if the clock ticks while the string is
            // built.
            string strsql = " delete from belrator_sright where etypeid ='" + _LoginID + "'; " +
                            " delete from belrator_kright where etypeid ='" + _LoginID + "'; " +
                            " delete from belrator_aright where etypeid ='" + _LoginID + "'; " +
                            " delete from belrator_bright where etypeid ='" + _LoginID + "'; " +
                            " delete from belrator_pright where etypeid ='" + _LoginID + "'; " +
                           " insert into belrator_sright (etypeid,rightid,rstate,xiwamaxtime) " +
                           " select '" + _LoginID + "',rightid,rstate,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from belrator_sright where etypeid='" + FromID + "'; " +
                           " insert into belrator_kright (etypeid,rightid,rstate,xiwamaxtime) " +
                           " select '" + _LoginID + "',rightid,rstate,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from belrator_kright where etypeid='" + FromID + "'; " +
                           " insert into belrator_aright (etypeid,rightid,rstate,xiwamaxtime) " +
                           " select '" + _LoginID + "',rightid,rstate,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from belrator_aright where etypeid='" + FromID + "'; " +
                           " insert into belrator_bright (etypeid,rightid,rstate,xiwamaxtime) " +
                           " select '" + _LoginID + "',rightid,rstate,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from belrator_bright where etypeid='" + FromID + "'; " +
                           " insert into belrator_pright (etypeid,rightid,rstate,xiwamaxtime) " +
                           " select '" + _LoginID + "',rightid,rstate,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from belrator_pright where etypeid='" + FromID + "';";

            return dal.DeleteandUpdate(strsql);

        }
        public bool DeleteandUpdatePrice(string _LoginID, string FromID)
        {
            _LoginID = SqlText(_LoginID);
            FromID = SqlText(FromID);
            // Only pricetype and fullname are copied from FromID's Belrator_UserPriceLimit rows
            // after the target's existing rows are removed, so when the IDs differ the target ends
            // with exactly the source's price types.
            string strsql = " delete from Belrator_UserPriceLimit where loginid='" + _LoginID + "'; insert into Belrator_UserPriceLimit (loginid,pricetype,fullname) select '" + _LoginID + "',pricetype,fullname " +
            "from Belrator_UserPriceLimit where loginid='" + FromID + "';";


            return dal.DeleteandUpdate(strsql);

        }

        /// <summary>
        /// 模糊查询Belrator_User
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="typetext">模糊查询的文本</param>
        public DataTable GetMohuBelratorUser(string type, string typetext)
        {
            return dal.GetMohuBelratorUser(type, typetext);
        }


        /// <summary>
        /// 模糊查询BD所有员工
        /// </summary>
        public DataTable GetAllEmployee(string editionname, string parid)
        {
            return dal.GetAllEmployee(editionname, parid);
        }

        /// <summary>
        /// 模糊查询BD指定类型的员工
        /// </summary>
        /// <param name="editionname">版本名称</param>
        /// <param name="typeid">类型ID</param>
        public DataTable GetTypeIdEmployee(string editionname, string typeid)
        {
            return dal.GetTypeIdEmployee(editionname, typeid);
        }

        #region 用户权限管理



        /// <summary>
        /// 获取Belrator_UserLimitType信息(前台根据用户类型左边的分类信息)
        /// </summary>
        public DataTable Belrator_UserLimitTypeByQiantai()
        {
            return dal.Belrator_UserLimitTypeByQiantai();
        }
        /// <summary>
        /// 获取Belrator_UserLimitType信息(前台根据用户类型左边的分类信息)
        /// </summary>
        public DataTable Belrator_UserLimitTypeByQiantaione()
        {
            return dal.Belrator_UserLimitTypeByQiantaione();
        }

        public DataTable Belrator_UserLimitTypeByhoutaione()
        {
            return dal.Belrator_UserLimitTypeByhoutaione();
        }



        public DataTable Belrator_UserLimitTypeByhoutai()
        {
            return dal.Belrator_UserLimitTypeByhoutai();
        }

        /// <summary>
        /// 根据类型查询Belrator_UserLimit（前端获取对应的信息）
        /// </summary>
        /// <param name="SetUserTypeID">类型ID</param>
        /// <param name="sort">类型</param>
        /// <param name="editionname">版本名称</param>
        public DataTable Belrator_UserLimitBysort(string SetUserTypeID, string sort, string editionname)
        {
            return dal.Belrator_UserLimitBysort(SetUserTypeID, sort, editionname);
        }
        /// <summary>
        /// 根据类型查询Belrator_UserLimit(后台)
        /// </summary>
        /// <param name="SetUserTypeID">类型名称</param>

        public DataTable Belrator_UserLimit(string SetUserTypeID)
        {
            return dal.Belrator_UserLimit(SetUserTypeID);
        }




        /// <summary>
        /// 根据类型查询Belrator_UserLimit（前端获取对应的信息）
        /// </summary>
        /// <param name="SetUserTypeID">类型名称</param>
        public DataTable Belrator_UserLimitBysortone(string SetUserTypeID, string sort, string editonname)
        {
            return dal.Belrator_UserLimitBysortone(SetUserTypeID, sort, editonname);
        }
        #endregion

        /// <summary>
        /// 查询服务端的BD版本
        /// </summary>
        /// <returns>返回版本名称</returns>
        public DataTable GetSqlProcedure_SerEdition()
        {
            return dal.GetSqlProcedure_SerEdition();
        }

        /// <summary>
        /// All five arguments go to the data object in the same order; num and flag are not
        /// inspected here.
        /// </summary>
        public bool IsRepeatUser(string loginCode, string loginName, string num, string flag, string LoginID)
        {
            return dal.IsRepeatUser(loginCode, loginName, num, flag, LoginID);
        }
    }
}
