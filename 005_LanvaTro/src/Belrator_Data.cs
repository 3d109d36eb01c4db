/*
 * Reads and writes the registration and device tables in a SQL Server database by building SQL
 * text through string concatenation and passing it to the static DbHelperSQL helpers. Every
 * caller-supplied text value goes through EscapeSql before it is placed inside quotes. Reads
 * return DataTables, strings or counts, and writes return a Boolean derived from the helper's
 * integer result. Some writes count any non-negative result as success, while others need a
 * positive one. The class keeps no state, so methods can be called in any order, and most
 * statements touch only rows whose Virtual column is null or empty.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace LanvaTro
{
    /// <summary>
    /// Belrator_Data数据访问类:Belrator_Data
    /// </summary>
    public class Belrator_Data
    {
        #region  ExtensionMethod

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(object value)
        {
            // A null value is returned as null, and C# concatenation turns null into an empty
            // string, so a null argument ends up as the SQL literal '' inside the quotes built by
            // the callers.
            if (value == null)
            {
                return null;
            }
            // Doubling each single quote keeps a value inside its SQL string literal, for example
            // O'Neil becomes O''Neil. Non-string arguments are turned into text with ToString
            // first.
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 判断注册信息是否存在
        /// </summary>
        /// <returns></returns>
        public Boolean IFeXISTdATa()
        {
            Boolean vbo = false;
            // count(*) with no GROUP BY always yields exactly one row, so the Rows[0][0] read
            // below has a row to read whenever the query runs.
            string sql = "select count(*) num from Belrator_data where  (Virtual is null or Virtual='') ";
            // The count comes back as an object and is parsed from its text form. The method is
            // true when at least one non-virtual Belrator_data row exists.
            int count = int.Parse(Maticsoft.DBUtility.DbHelperSQL.QuerytestNew(sql).Tables[0].Rows[0][0].ToString());
            if (count > 0)
            {
                vbo = true;
            }
            return vbo;
        }

        /// <summary>
        /// 根据Guid更新数据
        /// </summary>
        /// <param name="Guid"></param>
        /// <returns></returns>
        public Boolean deleted(string Guid, string deleted)
        {
            string sql = " update Belrator_RegisterUser set Deleted='" + EscapeSql(deleted) + "' WHERE Guid='" + EscapeSql(Guid) + "' and (Virtual is null or Virtual='') ";
            // Only a negative helper result counts as failure, so a Guid that matches no row still
            // returns true.
            bool vbo = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;
            return vbo;
         
        }

        /// <summary>
        /// 根据Guid更新数据
        /// </summary>
        /// <returns></returns>
        public Boolean UpdateUserUpID(string Guid, string upid)
        {
            // Writes the UpID text for the matching non-virtual row and follows the same success
            // rule as deleted, where only a negative result is false.
            string sql = " update Belrator_RegisterUser set UpID='" + EscapeSql(upid) + "' WHERE Guid='" + EscapeSql(Guid) + "' and (Virtual is null or Virtual='') ";
            bool vbo = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;
            return vbo;

        }

        /// <summary>
        /// 判断是否用注册码更改状态
        /// </summary>
        /// <returns></returns>
        public int GetZT()
        {
            string sql = "select count(*) num from Belrator_ZT where State='0' AND EditionType!='2'  and (Virtual is null or Virtual='') ";
            // Counts Belrator_ZT rows whose State is '0' and whose EditionType is anything but
            // '2'. count(*) guarantees the single row that is parsed here.
            return int.Parse(DbHelperSQL.QuerytestNew(sql).Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// 锁定Imie
        /// </summary>
        /// <returns></returns>
        public Boolean UpdateOne(string imie)
        {
            bool vbo = false;
            // Clears the Deleted flag to '0' on every row with this imie, virtual or not.
            string sql = "UPDATE Belrator_RegisterUser  SET Deleted='0'    where imie='" + EscapeSql(imie) + "' ";
            int count = DbHelperSQL.ExecuteSql(sql);
            // A result of zero is still success here, so an imie with no rows returns true.
            if (count >= 0)
            {
                vbo = true;
            }
            else
            {
                vbo = false;
            }
            return vbo;
        }
        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="imie"></param>
        /// <returns></returns>
        public Boolean UpdateOneByJIE(string imie)
        {
            bool vbo = false;
            // Removes the device rows outright, where UpdateOnelizhi keeps them and marks them as
            // Deleted='1'.
            string sql = "delete from  Belrator_RegisterUser  where imie='" + EscapeSql(imie) + "'  ";
            // The two statements go to the server as one batch. The trailing spaces on the delete
            // keep it apart from the UPDATE. The UPDATE clears the binding on every Belrator_User
            // row tied to this imie, so no login stays bound to a removed device.
            sql = sql + "UPDATE Belrator_User SET BindingPnoneMode='' WHERE BindingPnoneMode='" + EscapeSql(imie) + "'";
            // The helper gets the whole two-statement batch as one call, and its single integer
            // decides the result, with any non-negative value counting as success.
            int count = DbHelperSQL.ExecuteSql(sql);
            if (count >= 0)
            {
                vbo = true;
            }
            else
            {
                vbo = false;
            }
            return vbo;
        }
        /// <summary>
        /// 停用设备
        /// </summary>
        /// <param name="imie"></param>
        /// <returns></returns>
        public Boolean UpdateOnelizhi(string imie)
        {
            bool vbo = false;
            // Keeps the device row and marks it Deleted='1'. The trailing spaces separate it from
            // the UPDATE appended on the next line.
            string sql = "update Belrator_RegisterUser set   Deleted='1'    where imie='" + EscapeSql(imie) + "'  ";
            // Clears the phone binding on every Belrator_User row bound to this imie, the same
            // second step that UpdateOneByJIE performs after its delete.
            sql = sql + "UPDATE Belrator_User SET BindingPnoneMode='' WHERE BindingPnoneMode='" + EscapeSql(imie) + "'";
            int count = DbHelperSQL.ExecuteSql(sql);
            if (count >= 0)
            {
                vbo = true;
            }
            else
            {
                vbo = false;
            }
            return vbo;
        }

        /// <summary>
        /// 更新最后登录时间
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public Boolean UodateLoginDate(string date)
        {
            bool vbo = false;
            // Updates every non-virtual Belrator_Data row, and is false when there is none to
            // update.
            string sql = " update Belrator_Data set NowLoginDate='" + EscapeSql(date) + "' where (Virtual is null or Virtual='') ";
            vbo = DbHelperSQL.ExecuteSqltestNew(sql) > 0 ? true : false;
            return vbo;
        }
        /// <summary>
        /// 更新授权用户信息
        /// </summary>
        /// <returns></returns>
        public Boolean UpdateUser(string GUID, string USEPEOPLE, string PHONETYPE, string PHONETEL)
        {
            bool vbo = false;
            // logindate is set from the local clock as year, month and day joined by hyphens, and
            // not from any argument.
            string sql = " UPDATE  Belrator_RegisterUser  SET USEPEOPLE='" + EscapeSql(USEPEOPLE) + "',PHONETYPE='" + EscapeSql(PHONETYPE) + "',PHONETEL='" + EscapeSql(PHONETEL) + "',logindate='" + DateTime.Now.ToString("yyyy-MM-dd") + "' WHERE GUID='" + EscapeSql(GUID) + "' and (Virtual is null or Virtual='') ";
            // Unlike deleted and UpdateUserUpID, this needs a positive result, so a GUID that
            // matches no non-virtual row returns false.
            vbo = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return vbo;
        }
        /// <summary>
        /// 删除所有授权用户信息
        /// </summary>
        /// <returns></returns>
        public Boolean DeleteAllUser()
        {
            bool vbo = false;
            string sql = " delete from Belrator_RegisterUser  where (Virtual is null or Virtual='') ";
            // Needs a positive result, so calling it on a table that has no non-virtual rows
            // returns false.
            vbo = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return vbo;
        }
        /// <summary>
        /// 删除用户信息guid
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public Boolean DeleteUser(string guid)
        {
            bool vbo = false;
            // Rows already marked Deleted='1' are left in place. A null Deleted counts as not
            // deleted.
            string sql = " delete from Belrator_RegisterUser where guid='" + EscapeSql(guid) + "' and (deleted!='1' or deleted is null) and (Virtual is null or Virtual=''); ";
            // Only a negative result is failure, so a guid that matches nothing, or that matches
            // only a row flagged Deleted='1', still returns true.
            vbo = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;
            return vbo;
        }

        /// <summary>
        /// 插入授权用户信息
        /// </summary>
        /// <returns></returns>
        public Boolean insertuser(string guid, string loginid, string name, string inie)
        {
            bool vbo = false;
            // Only these four columns are given, so Virtual, Deleted and the other columns take
            // whatever the table supplies for an insert.
            string sql = "insert into Belrator_RegisterUser(Guid,Loginid,UserName,Imie)  values('" + EscapeSql(guid) + "','" + EscapeSql(loginid) + "','" + EscapeSql(name) + "','" + EscapeSql(inie) + "')";
            // Uses the ExecuteSqltest helper, not ExecuteSql, and is true only for a positive
            // result.
            vbo = DbHelperSQL.ExecuteSqltest(sql) > 0 ? true : false;
            return vbo;
        }
        /// <summary>
        /// 需要删除部分注册用户信息
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable Detdeleteone(int count)
        {
            DataTable vdt = new DataTable();
            // count is an int placed straight into TOP. The subquery keeps the first count
            // eligible rows by num, and eligible means UserName is not '超级用户', not Deleted='1' and
            // non-virtual. Every other non-virtual row's imie is returned, including ineligible
            // ones. Example: with eligible nums 1, 2, 4, 5 and count=3, the kept set is 1, 2, 4,
            // so row 5 and any non-virtual row named '超级用户' are returned. With count=0, TOP 0
            // keeps nothing and every non-virtual imie comes back.
            string sql = "select imie  From Belrator_RegisterUser  where  (Virtual is null or Virtual='')  and  num not in (select top " + count + " num  From Belrator_RegisterUser where UserName!='超级用户' and (deleted!='1' or deleted is null) and (Virtual is null or Virtual='')  order by num )";
            vdt = DbHelperSQL.Query(sql).Tables[0];
            return vdt;
        }
        /// <summary>
        /// 删除注册用户信息
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public Boolean deleteone(int count)
        {
            bool vbo = false;
            string sql = "delete  From Belrator_RegisterUser ";
            vbo = DbHelperSQL.ExecuteSql(sql) < 0 ? false : true;
            return vbo;
        }
        /// <summary>
        /// 是否有注册表
        /// </summary>
        /// <returns></returns>
        public Boolean GetRegister()
        {
            string sqlissql = "-1";
            string sqlisstrs = "Select Count(*) From sysobjects where name='Belrator_Data'";
            // sysobjects is the SQL Server catalog of database objects, so this counts objects
            // named Belrator_Data.
            sqlissql = DbHelperSQL.sqltonametext(sqlisstrs, 0);
            // Only the exact string "0" gives false. Any other text from the helper gives true.
            return sqlissql == "0" ? false : true;
        }

        /// <summary>
        /// （测试）获取注册机唯一ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetRegisterID()
        {
            // Picks the newest active entry, meaning the highest Num among non-virtual rows with
            // IsStop='0'. The table is empty when no such row exists.
            string sql = " select top 1 RegisterUniqueID,RegisterType from Belrator_ImieInfo WHERE IsStop='0' and (Virtual is null or Virtual='')  ORDER by Num DESC ";
            return DbHelperSQL.QuerytestNew(sql).Tables[0];
        }

        /// <summary>
        /// （测试）获取注册机唯一ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetRegisterIDByDesc()
        {
            // Same as GetRegisterID without the IsStop filter, so it returns the newest
            // non-virtual entry whether or not it is stopped.
            string sql = " select top 1 RegisterUniqueID,RegisterType from Belrator_ImieInfo WHERE   (Virtual is null or Virtual='')  ORDER by Num DESC ";
            return DbHelperSQL.QuerytestNew(sql).Tables[0];
        }

        /// <summary>
        /// 更新注册机信息
        /// </summary>
        /// <returns></returns>
        public Boolean UpdateGetRegisterID(string Cusercode, string Company, string Sheng, string Shi, string RegisterType, string Person, string Tel, string Usercount, string Payfor, string banben, string id)
        {
            // Every field, Usercount included, is written as a quoted string. The row is found by
            // RegisterUniqueID and only if it is non-virtual.
            string sql = " update Belrator_ImieInfo set Cusercode='" + EscapeSql(Cusercode) + "',Company='" + EscapeSql(Company) + "',Sheng='" + EscapeSql(Sheng) + "',Shi='" + EscapeSql(Shi) + "',RegisterType='" + EscapeSql(RegisterType) + "',Person='" + EscapeSql(Person) + "', Tel='" + EscapeSql(Tel) + "',Usercount='" + EscapeSql(Usercount) + "',Payfor='" + EscapeSql(Payfor) + "',banben='" + EscapeSql(banben) + "' where RegisterUniqueID='" + EscapeSql(id) + "' and (Virtual is null or Virtual='') ";
            // Uses ExecuteSqltestNew, and only a negative result is false, so an id that matches
            // nothing still returns true.
            return DbHelperSQL.ExecuteSqltestNew(sql) < 0 ? false : true;
        }
        /// <summary>
        /// 验证是否允许（true：允许；false:不允许）
        /// </summary>
        /// <returns></returns>
        public DataTable GetRegisterIDIstop()
        {
            // Returns the newest non-virtual entry that is stopped (IsStop='1'), or an empty table
            // if there is none.
            string sql = " select top 1 RegisterUniqueID from Belrator_ImieInfo WHERE IsStop='1' and (Virtual is null or Virtual='') ORDER by Num DESC ";
            return DbHelperSQL.QuerytestNew(sql).Tables[0];
        }
        /// <summary>
        /// 获取是否提交到服务器
        /// </summary>
        /// <returns></returns>
        public string GetTijiao()
        {
            string sql = "";
            sql = " select top 1 IsStop from Belrator_ImieInfo where (Virtual is null or Virtual='')  ORDER by Num DESC ";
            // Looks only at the newest non-virtual row by Num, and returns "" when there are no
            // rows.
            if (DbHelperSQL.QuerytestNew(sql).Tables[0].Rows.Count > 0)
            {
                // Maps the IsStop text to "1" or "0". Any other value, including null, which reads
                // as "", returns "".
                if (DbHelperSQL.QuerytestNew(sql).Tables[0].Rows[0][0].ToString() == "1")
                {
                    return "1";
                }
                else if (DbHelperSQL.QuerytestNew(sql).Tables[0].Rows[0][0].ToString() == "0")
                {
                    return "0";
                }
                else
                {
                    return "";
                }

            }
            else
            {

                return "";

            }


        }
        /// <summary>
        /// 删除注册方式
        /// </summary>
        /// <param name="pcid"></param>
        /// <param name="uniqueid"></param>
        /// <returns></returns>
        public Boolean deleteinfo(string pcid, string uniqueid)
        {
            // The row is matched by uniqueid alone and stopped by setting IsStop='1' rather than
            // deleted. True only when at least one row changed.
            string sql = " UPDATE    Belrator_ImieInfo SET IsStop='1' where RegisterUniqueID='" + EscapeSql(uniqueid) + "' and (Virtual is null or Virtual='')  ";
            return DbHelperSQL.ExecuteSqltestNew(sql.ToString()) > 0 ? true : false;
        }
        /// <summary>
        /// 插入注册方式
        /// </summary>
        /// <param name="pcid"></param>
        /// <param name="uniqueid"></param>
        /// <returns></returns>
        public Boolean insertinfo(string pcid, string uniqueid)
        {
            // New entries start active with IsStop='0', the value that GetRegisterID and Updatep
            // look for.
            string sql = " insert INTO Belrator_ImieInfo(RegisterUniqueID,PCHardWareInfo,IsStop) values('" + EscapeSql(uniqueid) + "','" + EscapeSql(pcid) + "','0') ";
            return DbHelperSQL.ExecuteSqltestNew(sql.ToString()) > 0 ? true : false;
        }

        /// <summary>
        /// 验证是否生成新的信息
        /// </summary>
        /// <param name="pcid"></param>
        /// <param name="uniqueid"></param>
        /// <returns></returns>
        public Boolean Updatep(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben)
        {

            StringBuilder bulder = new StringBuilder();
            bool vbo = false;
            // Checks for an active (IsStop='0') non-virtual entry with this unique id before
            // writing anything.
            string sql = " select count(*) num from Belrator_ImieInfo   where RegisterUniqueID='" + EscapeSql(uniqueid) + "' and IsStop='0' and (Virtual is null or Virtual='') ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            // count(*) always yields one row, so this branch is entered whenever the query returns
            // a result, and vbo stays false only when no table row comes back.
            if (dt.Rows.Count > 0)
            {
                // An active entry already exists, so nothing is written and the method reports
                // true.
                if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                {
                    vbo = true;
                }
                else
                {
                    // Only when no active entry exists is a full new row inserted with IsStop='0'.
                    // The result is true only if the helper reports a positive count.
                    bulder.Append("  insert into Belrator_ImieInfo(RegisterType,RegisterUniqueID,PCHardWareInfo,Cusercode,Company,Sheng,Shi,Person,Tel,Usercount,Payfor,banben,IsStop) values('" + EscapeSql(type) + "','" + EscapeSql(uniqueid) + "','" + EscapeSql(pcid) + "','" + EscapeSql(Cusercode) + "','" + EscapeSql(Company) + "','" + EscapeSql(Sheng) + "','" + EscapeSql(Shi) + "','" + EscapeSql(Person) + "','" + EscapeSql(Tel) + "','" + EscapeSql(Usercount) + "','" + EscapeSql(PayFor) + "','" + EscapeSql(banben) + "','0')");
                    vbo = DbHelperSQL.ExecuteSqltestNew(bulder.ToString()) > 0 ? true : false;
                }
            }
            return vbo;


        }
        /// <summary>
        /// 获取注册机信息（测试）
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllRegisterInfo()
        {
            // Returns the full details of the newest non-virtual entry by Num. It is empty when
            // there is none.
            string sql = " select top 1 RegisterUniqueID,PCHardWareInfo, cusercode,company,sheng,shi,person,tel,usercount,payfor,banben from   Belrator_ImieInfo where (Virtual is null or Virtual='')   ORDER by Num DESC   ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];

            return dt;
        }

        /// <summary>
        /// 判断用户版本
        /// </summary>
        /// <returns></returns>
        public string GetIfRegister()
        {
            string sqlissql = "";
            string isregister = "";
            string sqlisstrs = "Select Count(*) From sysobjects where name='Belrator_Data'";
            // Uses sqltonameNew here, whereas GetRegister uses sqltonametext for the same catalog
            // query.
            sqlissql = DbHelperSQL.sqltonameNew(sqlisstrs, 0);
            // The Belrator_Data table is read only when the count text is exactly "1". Otherwise
            // the method returns "".
            if (sqlissql == "1")
            {
                string sql = "select RegisterEndTime from Belrator_Data where (Virtual is null or Virtual='');  ";
                DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // A null RegisterEndTime reads as "" through ToString, so a row with no end
                    // time gives '试用期' and any other value gives '已注册'. Only the first row
                    // returned is examined.
                    if (dt.Rows[0][0].ToString().Trim() == "")
                    {
                        isregister = "试用期";
                    }
                    else
                    {
                        isregister = "已注册";
                    }
                }
            }
            return isregister;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean Update(Model.Belrator_Register model)
        {
            StringBuilder st = new StringBuilder();

            // Every one of the six fields is always written, as a quoted value or as SQL null, so
            // a null property clears that column.
            st.Append("update Belrator_Data set ");
            // The null test is on the model property. A non-null value goes through EscapeSql and
            // is quoted.
            if (model.RegisterTime != null)
            {
                st.Append("RegisterTime='" + EscapeSql(model.RegisterTime) + "',");
            }
            else
            {
                st.Append("RegisterTime= null ,");
            }
            if (model.RegisterEndTime != null)
            {
                st.Append("RegisterEndTime='" + EscapeSql(model.RegisterEndTime) + "',");
            }
            else
            {
                st.Append("RegisterEndTime= null ,");
            }
            if (model.RegisterUsercount != null)
            {
                st.Append("RegisterUsercount='" + EscapeSql(model.RegisterUsercount) + "',");
            }
            else
            {
                st.Append("RegisterUsercount= null ,");
            }
            if (model.RegisterHardWareInfo != null)
            {
                st.Append("RegisterHardWareInfo='" + EscapeSql(model.RegisterHardWareInfo) + "',");
            }
            else
            {
                st.Append("RegisterHardWareInfo= null ,");
            }
            if (model.Type != null)
            {
                st.Append("Type='" + EscapeSql(model.Type) + "',");
            }
            else
            {
                st.Append("Type= null ,");
            }
            if (model.IsStop != null)
            {
                st.Append("IsStop='" + EscapeSql(model.IsStop) + "',");
            }
            else
            {
                st.Append("IsStop= null ,");
            }
            // Each of the six branches ends its piece with a comma, so there is always one to
            // remove here. Example: "...IsStop='0'," becomes "...IsStop='0'" before the WHERE is
            // appended.
            int n = st.ToString().LastIndexOf(",");
            st.Remove(n, 1);
            // The row is matched on pchardwareinfo only, with no Virtual filter. A null Pchardware
            // becomes an empty string and matches rows whose value is ''.
            st.Append(" where pchardwareinfo='" + EscapeSql(model.Pchardware) + "'  ");
            int result = DbHelperSQL.ExecuteSqltestNew(st.ToString());

            // True only when the helper reports a positive count, so an unmatched hardware value
            // gives false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 判断是否有注册机机器码数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataBy()
        {
            // Ordered by Num ascending, so it returns the oldest non-virtual row, where the
            // Belrator_ImieInfo queries take the newest.
            string sql = "  select top 1 PCHardWareInfo from Belrator_Data where (Virtual='' or Virtual is null) ORDER by Num  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 根据机器码更新信息状态
        /// </summary>
        /// <param name="isstop"></param>
        /// <returns></returns>
        public bool updateisstop(string isstop)
        {
            // Uses T-SQL UPDATE ... FROM. No condition links Belrator_Register to Belrator_Data,
            // so every Belrator_Register row gets the value whenever a non-virtual Belrator_Data
            // row exists. True only for a positive result.
            string sql = " update Belrator_Register set IsStop='" + EscapeSql(isstop) + "' from Belrator_Data where (Virtual is null or Virtual='');  ";
            bool vbo = DbHelperSQL.ExecuteSqltestNew(sql) > 0 ? true : false;
            return vbo;
        }

        /// <summary>
        /// 获取该机器码的注册信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAll()
        {
            // TOP 1 with no ORDER BY, so which row is returned is up to the server when several
            // non-virtual rows exist.
            string sql = "select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,Type,IsStop from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// Returns the same columns as GetAll but only for a row with IsStop='0', and it reads
        /// through Querytest rather than QuerytestNew.
        /// </summary>
        public DataTable GetAllregister()
        {
            string sql = "select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,Type,IsStop from Belrator_Data where IsStop='0' and (Virtual is null or Virtual='') ;  ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取数据（测试）
        /// </summary>
        /// <returns></returns>
        public DataTable GetData()
        {
            DataTable date = new DataTable();
            // Returns the same columns as GetAll, plus RegisterHardWareInfo.
            string sql = " select top 1 PCHardWareInfo,FirstStartTime,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type,IsStop from Belrator_Data  where (Virtual is null or Virtual='')";
            date = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return date;
        }
        /// <summary>
        /// 是否已经注册
        /// </summary>
        /// <returns></returns>
        public Boolean IfRegister()
        {
            Boolean vbo = false;
            string sql = "select RegisterEndTime from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Applies the same blank-end-time test as GetIfRegister but returns a Boolean. It
                // is also false when no non-virtual row exists.
                if (dt.Rows[0][0].ToString().Trim() == "")
                {
                    vbo = false;
                }
                else
                {
                    vbo = true;
                }
            }
            return vbo;
        }
        /// <summary>
        /// 获取机器码地址
        /// </summary>
        /// <returns></returns>
        public DataTable GetMacAddress()
        {
            // Returns all non-virtual rows, not just one, so callers choose which row to use.
            string sql = "select PCHardWareInfo,RegisterHardWareInfo,RegisterEndTime from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取用户生命周期状态
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserLife()
        {
            string sql = "select RegisterEndTime,IsStop from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取硬盘信息（测试）
        /// </summary>
        /// <returns></returns>
        public DataTable Getpc()
        {
            string sql = "select top 1 RegisterHardWareInfo,Type from Belrator_Data where (Virtual is null or Virtual='') ;  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取用户类型
        /// </summary>
        /// <returns></returns>
        public string GetUsertype()
        {
            string sql = "select top 1 Type from Belrator_Data where (Virtual is null or Virtual='');  ";
            // Reads Rows[0] without a row check, so when no non-virtual row exists the indexer
            // throws.
            string type = DbHelperSQL.QuerytestNew(sql).Tables[0].Rows[0][0].ToString();
            return type;
        }
        /// <summary>
        /// 获取最近登陆时间
        /// </summary>
        /// <returns></returns>
        public string GetLasttime()
        {
            string lasttime = "";
            string sql = "select top 1 NowLoginDate from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // A null NowLoginDate reads as "" here, so "" means either no row or no recorded
                // date.
                lasttime = dt.Rows[0][0].ToString();
            }
            return lasttime;
        }
        /// <summary>
        /// 获取使用时间
        /// </summary>
        /// <returns></returns>
        public DataTable GetShiyong()
        {
            string sql = "select top 1 FirstStartTime from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取授权人数
        /// </summary>
        /// <returns></returns>
        public string GetUserCount()
        {
            string count = "";
            string sql = "select RegisterUsercount from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Both a null and an empty RegisterUsercount give "". Any other value is returned
                // as stored text.
                if (dt.Rows[0][0].ToString() == "")
                {
                    count = "";
                }
                else
                {
                    count = dt.Rows[0][0].ToString();
                }
            }
            return count;
        }
        /// <summary>
        /// 获取注册时间
        /// </summary>
        /// <returns></returns>
        public string GetRegistertime()
        {
            string registertime = "";
            string sql = "select RegisterTime from Belrator_Data where (Virtual is null or Virtual='');  ";
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // The value comes from the first returned row only, and a null reads as "".
                registertime = dt.Rows[0][0].ToString();
            }
            return registertime;
        }
        /// <summary>
        /// 锁定用户
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="isstop"></param>
        /// <returns></returns>
        public Boolean UpdateSettrue(string guid, string isstop)
        {
            string sql = "update  Belrator_RegisterUser set isstop='" + EscapeSql(isstop) + "' where guid='" + EscapeSql(guid) + "' and (Virtual is null or Virtual='');  ";
            // Matches by guid on non-virtual rows. True only if a row changed.
            bool vbo = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return vbo;
        }
        /// <summary>
        /// 获取设备数量
        /// </summary>
        /// <returns></returns>
        public String GetCount()
        {
            string count = "0";
            // Counts only rows with Deleted exactly '0'. Rows with a null Deleted are not counted
            // here, though GetUserRegisterCount counts them.
            string sql = "select count(*) from Belrator_RegisterUser where  deleted='0' and (Virtual is null or Virtual='')    ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                count = dt.Rows[0][0].ToString();
            }
            return count;
        }

        /// <summary>
        /// 获取关闭设备数量
        /// </summary>
        /// <returns></returns>
        public String GetCountBylizhi()
        {
            string count = "0";
            // The counterpart of GetCount for Deleted='1'. The "0" default survives only if the
            // helper returns no row.
            string sql = "select count(*) from Belrator_RegisterUser where  deleted='1' and (Virtual is null or Virtual='')    ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                count = dt.Rows[0][0].ToString();
            }
            return count;
        }
        /// <summary>
        /// 获取授权用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserRegisterInfo()
        {

            // This listing has no Virtual filter, so virtual rows appear too. The CASE gives '已用'
            // only when Deleted equals 0, and a null or any other value falls to the ELSE label
            // '弃用'.
            string sql = "select Guid,Num,Loginid,UserName,UsePeople,Imie,PhoneType,UniqueNum,PhoneTel,IsStop,Virtual,UpID,logindate,CASE WHEN Deleted=0 THEN '已用' ELSE '弃用' END Deleted  from Belrator_RegisterUser order by Deleted ,num  ;  ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];

            return dt;
        }
        /// <summary>
        /// 授权状态用户授控
        /// </summary>
        /// <returns></returns>
        public DataTable GetisstopUserRegisterInfo()
        {
            // Returns every column of every non-virtual row, with no Deleted filter.
            string sql = "select * from Belrator_RegisterUser where (Virtual is null or Virtual='') ;  ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 授权设备管理
        /// </summary>
        /// <param name="imie"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="tel"></param>
        /// <returns></returns>
        public DataTable GetisstopUserRegister(string imie, string name, string type, string tel, string deleted)
        {
            string where = "";
            // Each non-blank filter adds an AND with a substring LIKE match. All filter arguments
            // must be non-null because Trim is called on each.
            if (name.Trim() != "")
            {
                where = where + " and  UserName like '%" + EscapeSql(name) + "%'";
            }
            if (type.Trim() != "")
            {
                where = where + " and  PhoneType like '%" + EscapeSql(type) + "%'";
            }
            if (tel.Trim() != "")
            {
                where = where + " and  PhoneTel like '%" + EscapeSql(tel) + "%'";
            }
            if (imie.Trim() != "")
            {
                where = where + " and  Imie like '%" + EscapeSql(imie) + "%'";
            }
            // "0" hides rows marked Deleted='1'. Any other value shows rows whose Deleted is '0',
            // '1' or null, so other Deleted values are always left out.
            if (deleted == "0")
            {
                where += "and (deleted!='1' or deleted is null)";
            }
            else
            {
                where += "and (deleted='0' or deleted='1'  or deleted is null)";
            }
            // There is no Virtual filter here. The raw Deleted value is also returned as the
            // column state, next to the text label from the CASE.
            string sql = "select Guid,Num,Loginid,UserName,UsePeople,Imie,PhoneType,UniqueNum,PhoneTel,IsStop,Virtual,UpID,logindate,CASE WHEN Deleted=0 THEN '已用' ELSE '弃用' END Deleted, Deleted state from Belrator_RegisterUser where  1=1  " + where + " order by Deleted ,num  ";
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];

            return dt;
        }
        /// <summary>
        /// 删除全部授权用户
        /// </summary>
        /// <returns></returns>
        public Boolean DelAllUser()
        {
            bool vbo = false;
            string sql = "delete from Belrator_RegisterUser where   (Virtual is null or Virtual='');  ";
            // Behaves the same as DeleteAllUser, and is false when there was nothing to delete.
            vbo = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return vbo;
        }
        /// <summary>
        /// 获取授权用户信息总条数
        /// </summary>
        /// <returns></returns>
        public int GetUserRegisterCount()
        {
            int count = 0;
            // Counts non-virtual rows not marked Deleted='1', null included. count(*) guarantees
            // the row that is parsed below.
            string sql1 = "select count(*) from Belrator_RegisterUser where (deleted!='1' or deleted is null) and (Virtual is null or Virtual='');  ";
            DataTable dt1 = DbHelperSQL.Query(sql1).Tables[0];
            count = int.Parse(dt1.Rows[0][0].ToString());

            return count;
        }
        /// <summary>
        /// 按姓名、类型、序列查询授权信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="xu"></param>
        /// <returns></returns>
        public DataTable GetUserRegisterInfo(string name, string type, string xu, string tel)
        {
            string where = "";
            // Blank filters are skipped, and each non-blank one narrows the result with a
            // substring match. xu is matched against imie.
            if (name.ToString().Trim() != "")
            {
                where = where + " and USERname like '%" + EscapeSql(name) + "%' ";
            }
            if (type.ToString().Trim() != "")
            {
                where = where + " and phonetype like '%" + EscapeSql(type) + "%' ";
            }
            if (xu.ToString().Trim() != "")
            {
                where = where + " and imie like '%" + EscapeSql(xu) + "%' ";
            }
            if (tel.ToString().Trim() != "")
            {
                where = where + " and phonetel like '%" + EscapeSql(tel) + "%' ";
            }
            // Always limited to non-virtual rows not marked Deleted='1', before the optional
            // filters are added.
            string sql = "select * from Belrator_RegisterUser where 1=1  and (deleted!='1' or deleted is null) and (Virtual is null or Virtual='')  " + where;
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];


            return dt;
        }
        /// <summary>
        /// 启用授权用户
        /// </summary>
        /// <param name="isstop"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public Boolean QiUser(string isstop, string num)
        {
            // Num is matched as a quoted string. True only when a non-virtual row with that Num
            // changed.
            string sql = "update  Belrator_RegisterUser set IsStop='" + EscapeSql(isstop) + "' where Num='" + EscapeSql(num) + "' and (Virtual is null or Virtual='');  ";
            bool vbo = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return vbo;
        }

        /// <summary>
        /// 停用剩余的全部授权用户
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public Boolean StopUser(string count)
        {
            // int.Parse throws on non-numeric text, so only a number reaches the TOP clause.
            int topCount = int.Parse(count);
            // Keeps the first topCount rows with Deleted=0, lowest num first, and marks every
            // other row in the table Deleted='1', virtual or not. Example: count "2" with
            // Deleted=0 rows at nums 3, 5 and 8 keeps 3 and 5 and marks 8 and all the rest. With
            // "0", the subquery is empty and every row is marked.
            string sql = "update  Belrator_RegisterUser set Deleted='1' where num NOT IN (SELECT  TOP " + topCount + " num FROM Belrator_RegisterUser WHERE Deleted=0 ORDER BY num );  ";
            // False when no row was changed, for instance when every row outside the kept set is
            // already marked.
            bool vbo = DbHelperSQL.ExecuteSql(sql) > 0 ? true : false;
            return vbo;
        }

        #endregion  ExtensionMethod
    }
}
