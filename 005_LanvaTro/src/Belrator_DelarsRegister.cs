/*
 * Data access for a dealer registration store, built as SQL text and run through DbHelperSQL.
 * Caller values are spliced into the text after SqlText doubles their single quotes. Most of the
 * work targets three tables. belrator_DealersRegisterUser holds user/device rows keyed by Guid,
 * Imie and Num. belrator_DealersImieInfo holds authorization numbers with an IsStop flag, and the
 * highest Num row is read as the latest. Belrator_DealersData holds the local licence record,
 * mostly read as a single top row. Most statements keep only rows whose Virtual is null or empty.
 * The class holds no state, so methods can be called in any order; writes return a bool from the
 * affected-row count, and some accept zero rows as success while others need at least one.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Belrator_DelarsRegister
	/// </summary>
	public class Belrator_DelarsRegister
	{
        /// <summary>
        /// Fits a value inside a single-quoted SQL literal by doubling every apostrophe, so O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null adds nothing, so the literal
        /// becomes ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region UpdateOnelizhi    删除  员工
        public bool UpdateOnelizhi(string imie)
        {
            bool flat = false;
            // Soft-deletes by setting Deleted to '1' on every non-virtual row with this imie,
            // rather than removing the rows.
            string sql = "update Belrator_DealersRegisterUser set   Deleted='1'    where imie='" + SqlText(imie) + "' and (Virtual is null or Virtual='') ";
            int cnt = DbHelperSQL.ExecuteSql(sql);
            // Any count of zero or more counts as success, so an imie that matches no row still
            // returns true; only a negative count gives false.
            if (cnt >= 0)
            {
                flat = true;
            }
            else
            {
                flat = false;
            }
            return flat;
        }
        #endregion
        //修改用户是否选择
        public bool deleted(string Guid, string deleted)
        {
            // Writes the caller's flag into Deleted for one Guid; as with the other >= 0 checks,
            // true comes back even when no row has that Guid.
            string sql = " update belrator_DealersRegisterUser set Deleted='" + SqlText(deleted) + "' WHERE Guid='" + SqlText(Guid) + "' and (Virtual is null or Virtual='') ";
            bool flat = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;
            return flat;
        }
        #region UpdateOneByJIE 解除锁定  员工
        public bool UpdateOneByJIE(string imie)
        {
            bool flat = false;
            // Unlike UpdateOnelizhi, this removes the matching rows outright instead of flagging
            // them; the result rule is the same, true unless the count is negative.
            string sql = "delete from  Belrator_DealersRegisterUser  where imie='" + SqlText(imie) + "' and (Virtual is null or Virtual='') ";
            int cnt = DbHelperSQL.ExecuteSql(sql);
            if (cnt >= 0)
            {
                flat = true;
            }
            else
            {
                flat = false;
            }
            return flat;
        }
        #endregion
        //修改用户ID
        public bool UpdateUserUpID(string Guid, string upid)
        {
            // Reassigns UpID for the row with this Guid; zero affected rows still returns true.
            string sql = " update belrator_DealersRegisterUser set UpID='" + SqlText(upid) + "' WHERE Guid='" + SqlText(Guid) + "' and (Virtual is null or Virtual='') ";
            bool flat = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;
            return flat;
        }
        //得到本地待传数。
        public int GetZT()
        {
            // Counts Belrator_ZT rows with State '0'. count(*) always yields exactly one row, so
            // Rows[0][0] exists even when nothing is pending and simply reads 0.
            string sql = "select count(*) num from Belrator_ZT where State='0' and (Virtual is null or Virtual='') ";
            int cnt = int.Parse(DbHelperSQL.Querytest(sql).Tables[0].Rows[0][0].ToString());
            return cnt;
        }
        //删除
        public bool UpdateOne(string imie)
        {
            bool flat = false;
            // Issues the same delete by imie as UpdateOneByJIE, with the same true-unless-negative
            // result.
            string sql = "delete from  belrator_DealersRegisterUser where imie='" + SqlText(imie) + "' and (Virtual is null or Virtual='') ";
            int cnt = DbHelperSQL.ExecuteSql(sql);
            if (cnt >= 0)
            {
                flat = true;
            }
            else
            {
                flat = false;
            }
            return flat;
        }


        public bool UodateLoginDate(string date)
        {
             bool flat = false;

             // The where clause has no key, so NowLoginDate is overwritten on every non-virtual
             // Belrator_DealersData row; GetLasttime reads it back.
             string sql = " update Belrator_DealersData set NowLoginDate='" + SqlText(date) + "' where (Virtual is null or Virtual='') ";

            // True only when at least one row changed, so an empty licence table gives false.
            flat = DbHelperSQL.ExecuteSqltest(sql) > 0 ? true : false;

            return flat;

        
        }
       

        #region UpdateUser  修改员工信息
        /// <summary>
        /// 修改员工信息
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="USEPEOPLE"></param>
        /// <param name="PHONETYPE"></param>
        /// <param name="PHONETEL"></param>
        /// <returns></returns>
        public bool UpdateUser(string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL)
        {
            bool flat = false;
            // Stamps logindate with today's local date as a yyyy-MM-dd string alongside the three
            // edited fields.
            string sql = " UPDATE  belrator_DealersRegisterUser  SET USEPEOPLE='" + SqlText(USEPEOPLE) + "',PHONETYPE='" + SqlText(PHONETYPE) + "',PHONETEL='" + SqlText(PHONETEL) + "',logindate='" + DateTime.Now.ToString("yyyy-MM-dd") + "' WHERE GUID='" + SqlText(GUID) + "' and (Virtual is null or Virtual='') ";

            // Requires at least one changed row, so an unknown GUID returns false.
            flat = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;

            return flat;
        }
        #endregion
        #region DeleteUser  删除员工 批量
        public bool DeleteAllUser()
        {
            bool flat = false;
            // Removes every non-virtual user row, '超级用户' included, unlike DelAllUser which keeps
            // it; returns false when there was nothing to delete.
            string sql = " delete from belrator_DealersRegisterUser  where (Virtual is null or Virtual='') ";

            flat = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;

            return flat;

        }
        #endregion
        #region DeleteUser  删除员工 单个
        public bool DeleteUser(string guid)
        {
            bool flat = false;
            // Deletes the Guid's row only if it is not soft-deleted, so a row with Deleted '1'
            // survives; the >= 0 test makes the result true even when nothing matched.
            string sql = " delete from belrator_DealersRegisterUser where guid='" + SqlText(guid) + "' and (deleted!='1' or deleted is null) and (Virtual is null or Virtual=''); ";

            flat = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;

            return flat;
        }
        #endregion
        #region insertuser 新增员工
        public bool insertuser(string guid, string loginid, string name, string inie)
        {
            bool flat = false;
            // Inserts a bare user row with only Guid, Loginid, UserName and Imie filled; the Imie
            // value comes from the parameter inie, and the other columns get their table defaults.
            string sql = "insert into belrator_DealersRegisterUser(Guid,Loginid,UserName,Imie)  values('" + SqlText(guid) + "','" + SqlText(loginid) + "','" + SqlText(name) + "','" + SqlText(inie) + "')";

            flat = DbHelperSQL.ExecuteSqltest(sql) > 0 ? true : false;

            return flat;
        #endregion 
        
        }
        #region detdeleteone 打算删除员工 *****该方法已
        public DataTable Detdeleteone(int count)
        {
            DataTable dt = new DataTable();
            // Returns the imie of every non-virtual row outside the first count active non-'超级用户'
            // rows ordered by num. The outer query filters only on Virtual, so '超级用户' and
            // soft-deleted rows are returned as well. Example: active users at num 1 to 5 and
            // count 3 give the imie of num 4 and 5.
            string sql = "select imie  From belrator_DealersRegisterUser  where  (Virtual is null or Virtual='')  and  num not in (select top " + count + " num  From belrator_DealersRegisterUser where UserName!='超级用户' and (deleted!='1' or deleted is null) and (Virtual is null or Virtual='')  order by num )";

            dt = DbHelperSQL.Query(sql).Tables[0];

            return dt;

        }
        #endregion


        #region deleteone 打算删除员工 *****该方法已
        public bool deleteone(int count)
        {
            bool flat = false;
            // Deletes the rows outside the first count active non-'超级用户' rows by num, but keeps
            // '超级用户' rows. Neither query filters on Virtual here, so virtual rows are counted and
            // deleted too, and soft-deleted rows are never in the kept set. With count 3 and users
            // at num 1 to 5, rows 4 and 5 go. True for zero or more deleted rows.
            string sql = "delete  From belrator_DealersRegisterUser  where UserName!='超级用户' and   num not in (select top " + count + " num  From belrator_DealersRegisterUser where UserName!='超级用户' and (deleted!='1' or deleted is null)  order by num )";

            flat = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;

            return flat;

        }
        #endregion

        #region GetRegister  查看是否存在数据表
        public bool GetRegister()
        {
            string falt = "-1";
            // Checks whether the Belrator_DealersData table exists by counting sysobjects entries
            // of that name, read back as text from column 0.
            string sql = "Select Count(*) From sysobjects where name='Belrator_DealersData'";
            falt = DbHelperSQL.sqltonametext(sql, 0);

            // Only the text "0" means absent; any other text yields true.
            return falt == "0" ? false : true;


        }
        #endregion 
        #region GetRegisterID  取有效授权号
        public DataTable GetRegisterID()
        {
            // Current authorization: the highest-Num non-virtual row with IsStop '0'. The table is
            // empty when none is active, so callers must check Rows.Count.
            string sql = " select top 1 RegisterUniqueID,RegisterType from belrator_DealersImieInfo WHERE IsStop='0' and (Virtual is null or Virtual='')  ORDER by Num DESC ";

            return DbHelperSQL.Querytest(sql).Tables[0];

        }
        #endregion

        #region GetRegisterIDByDesc  取上一个授权号
        public DataTable GetRegisterIDByDesc()
        {
            // Same query as GetRegisterID without the IsStop filter, so it returns the newest row
            // whether it is stopped or not.
            string sql = " select top 1 RegisterUniqueID,RegisterType from belrator_DealersImieInfo WHERE   (Virtual is null or Virtual='')  ORDER by Num DESC ";

            return DbHelperSQL.Querytest(sql).Tables[0];

        }
        #endregion
        #region UpdateGetRegisterID  自动修改用户信息
        public bool UpdateGetRegisterID(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben,string id)
        {
            bool flat = false;
            // Overwrites all ten descriptive columns of every non-virtual row with this
            // RegisterUniqueID, so callers must pass the current values for any field they mean to
            // keep.
            string sql = " update belrator_DealersImieInfo set Cusercode='" + SqlText(Cusercode) + "',Company='" + SqlText(Company) + "',Sheng='" + SqlText(Sheng) + "',Shi='" + SqlText(Shi) + "',RegisterType='" + SqlText(RegisterType) + "',Person='" + SqlText(Person) + "', Tel='" + SqlText(Tel) + "',Usercount='" + SqlText(Usercount) + "',Payfor='" + SqlText(Payfor) + "',banben='" + SqlText(banben) + "' where RegisterUniqueID='" + SqlText(id) + "' and (Virtual is null or Virtual='') ";


            // Zero matched rows still return true.
            flat = DbHelperSQL.ExecuteSqltest(sql) < 0 ? false : true;

            return flat;


        }
        #endregion
        #region GetRegisterIDIstop  取授权号 根据是否已关闭
        public DataTable GetRegisterIDIstop()
        {
            // Newest stopped authorization number only; RegisterType is not selected here.
            string sql = " select top 1 RegisterUniqueID from belrator_DealersImieInfo WHERE IsStop='1' and (Virtual is null or Virtual='') ORDER by Num DESC ";

            return DbHelperSQL.Querytest(sql).Tables[0];

        }
        #endregion
        #region Gettijiao     根据授权号ID 取得 是否开启
        public string GetTijiao()
        {
            string falt = "";
            // Reads IsStop of the highest-Num non-virtual authorization row.
            string sql = " select top 1 IsStop from belrator_DealersImieInfo where (Virtual is null or Virtual='')  ORDER by Num DESC ";
            // The query is sent again for each comparison below, so up to three round trips are
            // made; with no rows the result stays an empty string.
            if (DbHelperSQL.Querytest(sql).Tables[0].Rows.Count > 0)
            {
                // '1' and '0' come back as themselves; any other value, null included, gives an
                // empty string.
                if (DbHelperSQL.Querytest(sql).Tables[0].Rows[0][0].ToString() == "1")
                {
                    falt = "1";
                }

                else if (DbHelperSQL.Querytest(sql).Tables[0].Rows[0][0].ToString() == "0")
                {
                    falt = "0";
                }
                else
                {
                    falt = "";
                }
            }
            return falt;

        }
        #endregion
        #region deleteinfo 上一台电脑没有关闭服务 根据参数设置
        public bool deleteinfo(string pcid, string uniqueid)
        {
            bool flat = false;
            // Marks the given authorization stopped; true only if a row changed, so an unknown id
            // or one held only by virtual rows gives false.
            string sql = " UPDATE    belrator_DealersImieInfo SET IsStop='1' where RegisterUniqueID='" + SqlText(uniqueid) + "' and (Virtual is null or Virtual='')  ";




            flat = DbHelperSQL.ExecuteSqltest(sql.ToString()) > 0 ? true : false;

            return flat;



        }
        #endregion
        #region insertinfo 插入授权信息
        public bool insertinfo(string pcid, string uniqueid)
        {
            bool flat = false;
            // Adds a new authorization row that starts active (IsStop '0'), holding the uniqueid
            // and the machine's pcid; true only if the insert reported a row.
            string sql = " insert INTO belrator_DealersImieInfo(RegisterUniqueID,PCHardWareInfo,IsStop) values('" + SqlText(uniqueid) + "','" + SqlText(pcid) + "','0') ";




            flat = DbHelperSQL.ExecuteSqltest(sql.ToString()) > 0 ? true : false;

            return flat;


        }
        #endregion
        #region Updatep 修改是否上传
        public bool Updatep(string type,string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben)
        {
            StringBuilder sql = new StringBuilder();
            bool falt = false;
            // Counts active non-virtual rows that already carry this uniqueid.
            string sqlj = " select count(*) num from belrator_DealersImieInfo   where RegisterUniqueID='" + SqlText(uniqueid) + "' and IsStop='0' and (Virtual is null or Virtual='') ";

            DataTable dtj = DbHelperSQL.Querytest(sqlj).Tables[0];

            // count(*) always returns one row, so this branch runs whenever the query itself
            // succeeds.
            if (dtj.Rows.Count > 0)
            {
                // An existing active row means nothing is written and true is returned; the stored
                // details are not refreshed here, since UpdateGetRegisterID is the method that
                // does that.
                if (int.Parse(dtj.Rows[0][0].ToString()) > 0)
                {
                    falt = true;
                }
                else
                {
                    // Otherwise a complete active row is inserted, registration type included. A
                    // stopped row with the same id does not block this, so several rows may share
                    // one RegisterUniqueID.
                    sql.Append("  insert into belrator_DealersImieInfo(RegisterType,RegisterUniqueID,PCHardWareInfo,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,Payfor,banben,IsStop) values('" + SqlText(type) + "','" + SqlText(uniqueid) + "','" + SqlText(pcid) + "','" + SqlText(Cusercode) + "','" + SqlText(Company) + "','" + SqlText(Sheng) + "','" + SqlText(Shi) + "','" + SqlText(Person) + "','" + SqlText(Tel) + "','" + SqlText(Usercount) + "','" + SqlText(PayFor) + "','" + SqlText(banben) + "','0')");

                    falt = DbHelperSQL.ExecuteSqltest(sql.ToString()) > 0 ? true : false;
                }
            }
            return falt;

        }
        #endregion
        #region GetAllRegisterInfo 获取授权号
        public DataTable GetAllRegisterInfo()
        {
            // Full details of the highest-Num non-virtual authorization row, active or stopped.
            string sql = " select top 1 RegisterUniqueID,PCHardWareInfo, cusercode,company,sheng,shi,person,tel,usercount,payfor,banben from   belrator_DealersImieInfo where (Virtual is null or Virtual='')   ORDER by Num DESC   ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];

            return dt;
        }
        #endregion
        #region GetIfRegister 获取是否注册授权
        public string GetIfRegister()
        {
            string falt = "";
            // Goes on only when the table-existence count reads "1"; with the table missing the
            // method returns an empty string.
            string sqlname = "Select Count(*) From sysobjects where name='Belrator_DealersData'";
            string flat = DbHelperSQL.sqltoname(sqlname, 0);
            if (flat == "1")
            {
                // Only the first returned row decides: a blank or null RegisterEndTime gives "试用期"
                // and anything else gives "已注册"; with no rows the empty string is returned.
                string sqlod = "select RegisterEndTime from Belrator_DealersData where (Virtual is null or Virtual='');  ";
                DataTable dt = DbHelperSQL.Querytest(sqlod).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0][0].ToString().Trim() == "")
                    {
                        falt = "试用期";
                    }
                    else
                    {
                        falt = "已注册";
                    }
                }
            }
            return falt;
        }

        #endregion
        #region Update 修改授权信息
        public bool Update(Model.Belrator_DealersRegister model)
        {
            // Builds one SET clause covering six columns. A null property writes SQL null instead
            // of skipping the column, so every listed column is always overwritten.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrator_DealersData set ");
            if (model.RegisterTime != null)
            {
                strSql.Append("RegisterTime='" + SqlText(model.RegisterTime) + "',");
            }
            else
            {
                strSql.Append("RegisterTime= null ,");
            }
            if (model.RegisterEndTime != null)
            {
                strSql.Append("RegisterEndTime='" + SqlText(model.RegisterEndTime) + "',");
            }
            else
            {
                strSql.Append("RegisterEndTime= null ,");
            }
            if (model.RegisterUsercount != null)
            {
                strSql.Append("RegisterUsercount='" + SqlText(model.RegisterUsercount) + "',");
            }
            else
            {
                strSql.Append("RegisterUsercount= null ,");
            }
            if (model.RegisterHardWareInfo != null)
            {
                strSql.Append("RegisterHardWareInfo='" + SqlText(model.RegisterHardWareInfo) + "',");
            }
            else
            {
                strSql.Append("RegisterHardWareInfo= null ,");
            }
            if (model.Type != null)
            {
                strSql.Append("Type='" + SqlText(model.Type) + "',");
            }
            else
            {
                strSql.Append("Type= null ,");
            }
            if (model.IsStop != null)
            {
                strSql.Append("IsStop='" + SqlText(model.IsStop) + "',");
            }
            else
            {
                strSql.Append("IsStop= null ,");
            }

            // Each clause ends with a comma and the IsStop clause is always appended last, so the
            // last comma is that trailing one; removing it turns "...IsStop='0'," into
            // "...IsStop='0'".
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Rows are matched by pchardwareinfo alone, without the Virtual filter used elsewhere,
            // so virtual rows with the same hardware info are updated as well.
            strSql.Append(" where pchardwareinfo='" + SqlText(model.Pchardware) + "'  ");
           

            int tr = DbHelperSQL.ExecuteSqltest(strSql.ToString());
            // False when no row had that hardware info.
            if (tr > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region GetDataBy 验证本机授权


        public DataTable GetDataBy()
        {
            // Hardware info of the lowest-Num non-virtual licence row. GetAll and GetData take top
            // 1 without ORDER BY, so they need not return this same row when several rows exist.
            string sql = "  select top 1 PCHardWareInfo from Belrator_DealersData where (Virtual='' or Virtual is null) ORDER by Num  ";
             DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
             return dt;

        }
        #endregion
        #region updateisstop 修改是否已上报
        public bool updateisstop(string isstop)
        {
            // With no join condition, this sets IsStop on every row of belrator_DealersRegister
            // whenever Belrator_DealersData has at least one matching row, and changes nothing
            // when it has none. Returns true only if some row changed.
            string sql = " update belrator_DealersRegister set IsStop='" + SqlText(isstop) + "' from Belrator_DealersData where (Virtual is null or Virtual='');  ";

            bool flat = DbHelperSQL.ExecuteSqltest(sql) > 0 ? true : false;

            return flat;



        }
        #endregion
        #region  提醒.
        public DataTable GetAll()
        {
            // Top non-virtual licence row with no ORDER BY, so when there are several rows SQL
            // Server picks which one comes back.
            string sql = "select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,Type,IsStop from Belrator_DealersData where (Virtual is null or Virtual='');  ";

             return DbHelperSQL.Querytest(sql).Tables[0];
        }

        #endregion 
        #region  提醒.
        public DataTable GetAllregister()
        {
            // Same columns, but only from a row with IsStop '0'; an empty table means no active
            // licence row.
            string sql = "select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,Type,IsStop from Belrator_DealersData where IsStop='0' and (Virtual is null or Virtual='') ;  ";

             return DbHelperSQL.Querytest(sql).Tables[0];
        }

        #endregion 
        #region GetData 获取本机授权信息

        public DataTable GetData()
        {
            DataTable dt = new DataTable();

            // Adds RegisterHardWareInfo to the GetAll column set, again as top 1 without ordering.
            string sqlr = " select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type,IsStop from Belrator_DealersData  where (Virtual is null or Virtual='')";

            dt = DbHelperSQL.Querytest(sqlr).Tables[0];

            return dt;
           

        }
        #endregion
        #region IfRegister 查看期限
        public bool IfRegister()
        {
            bool flat = false;

            // Same end-time test as GetIfRegister, returned as a bool, but it skips the
            // table-existence check and so assumes Belrator_DealersData exists.
            string sqlod = "select RegisterEndTime from Belrator_DealersData where (Virtual is null or Virtual='');  ";

            DataTable dt = DbHelperSQL.Querytest(sqlod).Tables[0];

            if (dt.Rows.Count > 0)
            {

                // A blank or null end time means unregistered; having no rows also gives false.
                if (dt.Rows[0][0].ToString().Trim() == "")
                {
                    flat = false;
                }
                else
                {
                    flat = true;
                }

            }

            return flat;

        }
        #endregion

        #region 获取Mac地址加密
        /// <summary>
        /// 获取Mac地址加密
        /// </summary>
        /// <returns></returns>
        public DataTable GetMacAddress()
        {
            // Returns all non-virtual licence rows, not only the top one.
            string sql = "select PCHardWareInfo,RegisterHardWareInfo,RegisterEndTime from Belrator_DealersData where (Virtual is null or Virtual='');  ";

            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];

            return dt;
            
        }
        #endregion

        #region 获取是否关闭
        /// <summary>
        /// 获取是否关闭
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserLife()
        {
            // End time and stop flag for all non-virtual licence rows.
            string sql = "select RegisterEndTime,IsStop from Belrator_DealersData where (Virtual is null or Virtual='');  ";

            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];

            return dt;

            
        }

        #endregion


        #region Getpc 获取加密方式（在线，离线）
        public DataTable Getpc()
        {
            // RegisterHardWareInfo and Type of the top non-virtual licence row.
            string sql = "select top 1 RegisterHardWareInfo,Type from Belrator_DealersData where (Virtual is null or Virtual='') ;  ";

            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];

            return dt;
        }
        #endregion
        #region  GetUsertype  获取用户类型
        public string GetUsertype()
        {
            string sql = "select top 1 Type from Belrator_DealersData where (Virtual is null or Virtual='');  ";
            // Indexes Rows[0] directly, so callers rely on at least one non-virtual licence row
            // existing.
            string flat = DbHelperSQL.Querytest(sql).Tables[0].Rows[0][0].ToString();
            return flat;
        }
        #endregion
        #region GetLasttime    获取当前服务器时间
        public string GetLasttime()
        {
            string flat = "";
            // Returns the stored NowLoginDate written by UodateLoginDate as ToString text, or an
            // empty string when no row exists.
            string sql = "select top 1 NowLoginDate from Belrator_DealersData where (Virtual is null or Virtual='');  ";
            DataTable dt= DbHelperSQL.Querytest(sql).Tables[0];
            if (dt.Rows.Count>0)
            {
                flat = dt.Rows[0][0].ToString();
            }
            return flat;
        }
        #endregion

        #region GetShiyong   获取试用期
        public DataTable GetShiyong()
        {
            // FirstStartTime of the top row; the table is returned as it is and may be empty.
            string sql = "select top 1 FirstStartTime from Belrator_DealersData where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
            return dt;
        }
        #endregion
        #region GetUserCount 获取用户数
        public string GetUserCount()
        {
            string flat = "";
            string sql = "select RegisterUsercount from Belrator_DealersData where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // A database null converts to an empty string through ToString, so a null count
                // and an empty count both give "".
                if (dt.Rows[0][0].ToString() == "")
                {


                    flat = "";
                }
                else
                {
                    flat = dt.Rows[0][0].ToString();
                }
            }
            return flat;
        }

        #endregion
        #region GetRegistertime  获取注册次数
        public string GetRegistertime()
        {
            string flat = "";
            // RegisterTime of the first row as text, or an empty string when there is no row.
            string sql = "select RegisterTime from Belrator_DealersData where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                flat = dt.Rows[0][0].ToString();
            }
            return flat;
        }

        #endregion

        #region UpdateSettrue  修改为不可选中
        
        public bool UpdateSettrue(string guid, string isstop)
        {
            // Sets isstop for one guid; true only when a row actually changed.
            string sql = "update  belrator_DealersRegisterUser set isstop='" + SqlText(isstop) + "' where guid='" + SqlText(guid) + "' and (Virtual is null or Virtual='');  ";
            bool flat = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return flat;
        }
        
        #endregion 
        #region GetUserRegisterInfo 获取员工信息
        public DataTable GetUserRegisterInfo()
        {
            // All non-virtual users except '超级用户', ordered by num, read through Query rather than
            // Querytest.
            string sql = "select * from belrator_DealersRegisterUser where  UserName!='超级用户' and (Virtual is null or Virtual='') order by num;  ";

            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        #endregion
        //加载数据
        public DataTable GetisstopUserRegisterInfo()
        {
            // Every non-virtual user row, '超级用户' and soft-deleted rows included, in no set order.
            string sql = "select * from belrator_DealersRegisterUser where (Virtual is null or Virtual='') ;  ";

            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }

        #region GetisstopUserRegister 查询员工
        public DataTable GetisstopUserRegister(string imie, string name, string type, string tel, string deleted,string BTypeID)
        {
            // Each non-blank filter adds a substring LIKE condition; every argument must be
            // non-null because Trim is called on it.
            string tex = "";
            if (name.Trim() != "")
            {
                tex = tex + " and  UserName like '%" + SqlText(name) + "%'";
            }
            if (type.Trim() != "")
            {
                tex = tex + " and  PhoneType like '%" + SqlText(type) + "%'";
            }
            if (tel.Trim() != "")
            {
                tex = tex + " and  PhoneTel like '%" + SqlText(tel) + "%'";
            }
            if (imie.Trim() != "")
            {
                tex = tex + " and  Imie like '%" + SqlText(imie) + "%'";
            }
            // Matches the btypename from the left join on loginid. When BTypeID is given, users
            // with no matching belrator_DealersUser row have a null btypename and drop out.
            if (BTypeID.ToString() != "")
            {
                tex = tex + " and  belrator_DealersUser.btypename like '%" + SqlText(BTypeID) + "%'";
            }

            // deleted "0" hides soft-deleted rows. Any other value admits Deleted of '0', '1' or
            // null, so a row holding any other Deleted value is still left out.
            if (deleted == "0")
            {
                tex += "and (belrator_DealersRegisterUser.deleted!='1' or belrator_DealersRegisterUser.deleted is null)";
            }
            else
            {
                tex += "and (belrator_DealersRegisterUser.deleted='0' or belrator_DealersRegisterUser.deleted='1'  or belrator_DealersRegisterUser.deleted is null)";
            }
            // The 1=1 lets every optional condition start with "and". num is qualified in ORDER BY
            // because both joined tables are in scope.
            string sql = "select belrator_DealersRegisterUser.*,belrator_DealersUser.btypename from belrator_DealersRegisterUser left join belrator_DealersUser on belrator_DealersUser.loginid=belrator_DealersRegisterUser.loginid  where 1=1  " + tex + " and (Virtual is null or Virtual='')  order by belrator_DealersRegisterUser.num ";

            DataTable dt = DbHelperSQL.Query(sql).Tables[0];

            return dt;

          
        }
        #endregion
     
        #region DelAllUser 删除员工
        public bool DelAllUser()
        {
            bool flat = false;
            // Keeps the '超级用户' row and removes every other non-virtual user; false when there was
            // nothing left to delete.
            string sql = "delete from belrator_DealersRegisterUser where   UserName!='超级用户' and (Virtual is null or Virtual='');  ";

            flat = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;

            return flat;
        }

        #endregion
         

        #region GetUserRegisterCount 获取员工数据
        public int GetUserRegisterCount()
        {
            int count = 0;
            // Counts non-virtual users that are not soft-deleted, '超级用户' included.
            string sql = "select count(*) from belrator_DealersRegisterUser where (deleted!='1' or deleted is null) and (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            // count(*) always yields exactly one row, so Rows[0] exists whenever the query
            // succeeds.
            count = int.Parse(dt.Rows[0][0].ToString());
            return count;
        }
        #endregion
        #region GetUserRegisterInfo  查询员工
        public DataTable GetUserRegisterInfo(string name, string type, string xu, string tel)
        {
            string tex = "";
            // Same substring filters as GetisstopUserRegister, with xu matched against imie, but
            // soft-deleted rows are always left out and there is no join or ordering.
            if (name.ToString().Trim() != "")
            {
                tex = tex + " and USERname like '%" + SqlText(name) + "%' ";

            }
            if (type.ToString().Trim() != "")
            {
                tex = tex + " and phonetype like '%" + SqlText(type) + "%' ";
            }
            if (xu.ToString().Trim() != "")
            {
                tex = tex + " and imie like '%" + SqlText(xu) + "%' ";
            }
            if (tel.ToString().Trim() != "") 
            {
                tex = tex + " and phonetel like '%" + SqlText(tel) + "%' ";
            }
            string sql = "select * from belrator_DealersRegisterUser where 1=1  and (deleted!='1' or deleted is null) and (Virtual is null or Virtual='')  " + tex;
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        #endregion
        #region QiUser  开启禁用
        public bool QiUser(string isstop, string num)
        {
            // Enables or disables one user by Num, which is compared as a quoted literal; true
            // only when a row changed.
            string sql = "update  belrator_DealersRegisterUser set IsStop='" + SqlText(isstop) + "' where Num='" + SqlText(num) + "' and (Virtual is null or Virtual='');  ";
            bool flat = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return flat;
        }
        #endregion
	}
}
