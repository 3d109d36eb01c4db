/*
 * Handles a JSON body posted by a client that records clock entries for the people of one or more
 * teams, and answers with plain text: "true", "false", a message naming a worker, or an exception
 * message. The team ids, the submitting user and the submitted people are first checked through
 * named queries and by comparing team membership strings. Depending on the result and on att_type,
 * one of three branches adds insert, update and delete statements for WF_Material_Doc_Attendance
 * and WF_Material_Doc_AttendanceRecord to a single batch. The batch runs in one ExcueNoQuery call.
 * String values that pass through EscapeSql have their single quotes doubled before being placed
 * inside quoted SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BLL;
using Model;
using Newtonsoft.Json.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using System.Data;
using System.IO;
using DBUtility.DBManager;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController 
    {
        /// <summary>
        ///  考勤产生打卡记录
        /// </summary>
        /// <returns></returns>
        public ActionResult SaveAttenTeam()
        {
            // Any exception lands in the catch at the end and its message becomes the response
            // body. This includes a missing JSON key (ToString on a null token), a non-numeric
            // Group, or a submitted group absent from the stored membership.
            try
            {
                System.IO.Stream respStream = Request.InputStream;
                //若是流请求则如下
                var reader = new StreamReader(respStream);
                // The whole request body is read as one string, so the client must send the JSON
                // document as the raw body rather than as form fields.
                var jsonStr = reader.ReadToEnd();
                // The cast requires a JSON object at the top level; an array or a scalar body
                // throws and is reported through the catch.
                JObject jsonData = (JObject)JsonConvert.DeserializeObject(jsonStr);
                // type is later compared with "1", "2" and "3". Every value other than "1"
                // produces state "2", and every value other than "2" follows the branches that
                // require or rebuild a state-2 entry.
                var type = EscapeSql(jsonData["att_type"].ToString());
                // UserID is passed as it stands to the named query below, without EscapeSql.
                var UserID = jsonData["userID"].ToString();
                // teamIDs becomes an IN-style list of quoted ids; hasadd is set later when stored
                // and submitted membership differ but have the same head count.
                string teamIDs = "";
                bool hasadd = false;
                StringBuilder sql = new StringBuilder();
                #region 通过当前用户找到班组
                // Joins every teamID element as a quoted, escaped literal, adding a comma after
                // all but the last. For example, ["T1","O'K"] gives 'T1','O''K'. An empty array
                // leaves teamIDs as "".
                for (int i = 0; i < jsonData["teamID"].Count(); i++)
                {
                    if (i == jsonData["teamID"].Count() - 1)
                    {
                        teamIDs += string.Format("'{0}'", EscapeSql(jsonData["teamID"][i].ToString()));
                    }
                    else
                    {
                        teamIDs += string.Format("'{0}',", EscapeSql(jsonData["teamID"][i].ToString()));
                    }
                }
                #endregion
                //手机端传人是经纬度
                string latitude = EscapeSql(jsonData["latitude"].ToString());//纬度
                // Latitude and longitude are escaped once here and reused in every statement built
                // below.
                string longitude = EscapeSql(jsonData["longitude"].ToString());//经度

                #region 校验班组人员是否为当前登录人员 暂时适用在线点击模式

                //校验当前上传人员是否为该班组人员
                DataTable dt = SQLDBManger.getDbHelper(DBName).Query("E000190_3", UserID, teamIDs).Tables[0];
                // num is the row count the query "E000190_3" returns for this user and team list.
                // Only its being zero or non-zero steers the rest of the method.
                int num = dt.Rows.Count;
                // With no rows, control skips all membership comparison and goes to the final else
                // branch, which handles each submitted person on their own.
                if (num > 0)//防止提交多次造成内容为空
                {
                    #region 原来的人员对比还保留
                    #region 获取班组下的所有人员ID
                    // Loads the stored membership rows of the listed teams and folds them into
                    // teaminfo, a map from GROUPID to the AD_ACCOUNT values joined by commas in
                    // row order.
                    DataTable dt1 = SQLDBManger.getDbHelper(DBName).Query("E000190_2", teamIDs).Tables[0];
                    Dictionary<int, string> teaminfo = new Dictionary<int, string>();
                    if (dt1.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // Rows of any group other than 3 always add their account. For group
                            // 3, only rows whose MATERIALDOCATTENDANCEID is DBNull contribute an
                            // account.
                            if (Convert.ToInt32(dt1.Rows[i]["GROUPID"]) != 3)
                            {
                                if (teaminfo.ContainsKey(Convert.ToInt32(dt1.Rows[i]["GROUPID"])))
                                {
                                    string team = teaminfo[Convert.ToInt32(dt1.Rows[i]["GROUPID"])];
                                    team += "," + Convert.ToString(dt1.Rows[i]["AD_ACCOUNT"]);
                                    teaminfo[Convert.ToInt32(dt1.Rows[i]["GROUPID"])] = team;
                                }
                                else
                                {
                                    teaminfo.Add(Convert.ToInt32(dt1.Rows[i]["GROUPID"]), Convert.ToString(dt1.Rows[i]["AD_ACCOUNT"]));
                                }
                            }
                            else
                            {
                                if (teaminfo.ContainsKey(Convert.ToInt32(dt1.Rows[i]["GROUPID"])))
                                {
                                    if (dt1.Rows[i]["MATERIALDOCATTENDANCEID"] == System.DBNull.Value)
                                    {
                                        string team = teaminfo[Convert.ToInt32(dt1.Rows[i]["GROUPID"])];
                                        team += "," + Convert.ToString(dt1.Rows[i]["AD_ACCOUNT"]);
                                        teaminfo[Convert.ToInt32(dt1.Rows[i]["GROUPID"])] = team;
                                    }
                                }
                                else
                                {
                                    // The first group-3 row still creates the key even when its
                                    // MATERIALDOCATTENDANCEID is set, but with an empty string.
                                    // For example, rows (3, A, id 5) then (3, B, null) yield ""
                                    // and then ",B", which splits into two parts.
                                    string team = "";
                                    if (dt1.Rows[i]["MATERIALDOCATTENDANCEID"] == System.DBNull.Value)
                                    {
                                        team = Convert.ToString(dt1.Rows[i]["AD_ACCOUNT"]);
                                    }
                                    teaminfo.Add(Convert.ToInt32(dt1.Rows[i]["GROUPID"]), team);
                                }
                            }

                        }
                    }
                    #endregion
                    #region 获取从界面上获取数据
                    // Builds getteaminfo from the submitted datalist in the same shape as
                    // teaminfo, but with no DBNull filter. Both sides of the group-3 test here
                    // build the value the same way, and the accounts are not escaped because they
                    // are only compared.
                    Dictionary<int, string> getteaminfo = new Dictionary<int, string>();
                    for (int i = 0; i < jsonData["datalist"].Count(); i++)
                    {
                        string GROUPID = jsonData["datalist"][i]["Group"].ToString();
                        string AD_ACCOUNT = jsonData["datalist"][i]["AD_ACCOUNT"].ToString();
                        if (Convert.ToInt32(GROUPID) != 3)
                        {
                            if (getteaminfo.ContainsKey(Convert.ToInt32(GROUPID)))
                            {
                                string team = getteaminfo[Convert.ToInt32(GROUPID)];
                                team += "," + Convert.ToString(AD_ACCOUNT);
                                getteaminfo[Convert.ToInt32(GROUPID)] = team;
                            }
                            else
                            {
                                getteaminfo.Add(Convert.ToInt32(GROUPID), Convert.ToString(AD_ACCOUNT));
                            }
                        }
                        else
                        {
                            if (getteaminfo.ContainsKey(Convert.ToInt32(GROUPID)))
                            {
                                string team = getteaminfo[Convert.ToInt32(GROUPID)];
                                team += "," + Convert.ToString(AD_ACCOUNT);
                                getteaminfo[Convert.ToInt32(GROUPID)] = team;
                            }
                            else
                            {
                                string team = Convert.ToString(AD_ACCOUNT);
                                getteaminfo.Add(Convert.ToInt32(GROUPID), team);
                            }
                        }
                    }
                    #endregion
                    #endregion

                    // hasnottoday and hasnot mark a blocking condition found in a loop; states
                    // carries the message returned for it.
                    int hasnottoday = 0; string states = ""; int hasnot = 0;
                    //当日再此提交。update
                    #region 判断上班操作前提
                    //有当天上班记录且无下班记录
                    if (type == "3")
                    {
                        //所有上传人循环
                        for (int i = 0; i < jsonData["datalist"].Count(); i++)
                        {
                            // Only for type "3": each submitted account is checked for a state '2'
                            // row created today.
                            string GROUPID = EscapeSql(jsonData["datalist"][i]["Group"].ToString());
                            string AD_ACCOUNT = EscapeSql(jsonData["datalist"][i]["AD_ACCOUNT"].ToString());
                            //取出来的人全是班组人员，所以直接利用AD_ACCOUNT这个参数
                            string tsql = string.Format(" select * from WF_Material_Doc_Attendance where AD_ACCOUNT='{0}' and state='{1}' and cast(createdat as date)=cast(getdate() as date)", AD_ACCOUNT, 2);
                            DataTable dt2 = SQLDBManger.getDbHelper(DBName).Query(tsql).Tables[0];
                            // The first account that has such a row stops the loop. Its message is
                            // returned and nothing is written for anyone.
                            if (dt2.Rows.Count > 0)
                            {
                                hasnottoday = 1;//有考勤记录的当天上班日期
                                states = string.Format("人员工号为{0}的工人暂时没有下班打卡记录", AD_ACCOUNT);
                                break;
                            }
                        }
                        //人员状态
                        if (hasnottoday == 1)
                        {
                            return Content(states);
                        }
                    }
                    #endregion


                    //下班记录中存在工人不是属于同一个班组
                    foreach (KeyValuePair<int, string> kp in getteaminfo)
                    {
                        // Compares each submitted group's joined accounts with the stored string
                        // by exact, order-sensitive equality. teaminfo[kp.Key] throws if the
                        // submitted group has no stored members, and the catch reports that.
                        if (string.Equals(teaminfo[kp.Key], kp.Value) == false)
                        {
                            // Equal part counts with different content switch to the rebuild
                            // branch, and the loop stops at that first group. A different count
                            // returns the "members changed" message. For example, stored "A,B"
                            // against submitted "B,C" sets hasadd, while stored "A,B" against "A"
                            // returns the message.
                            if (teaminfo[kp.Key].Split(',').Length == kp.Value.Split(',').Length)
                            {
                                hasadd = true;
                                break;
                            }
                            else
                            {
                                return Content("该班组人员发生变化！请重新提交本班组人员信息");
                            }
                        }
                    }
                    // Reached only when every submitted group matched its stored string exactly.
                    if (hasadd == false)
                    {
                        for (int i = 0; i < jsonData["datalist"].Count(); i++)
                        {
                            string AD_ACCOUNT = EscapeSql(jsonData["datalist"][i]["AD_ACCOUNT"].ToString());
                            string GROUPID = EscapeSql(jsonData["datalist"][i]["Group"].ToString());

                            // state becomes "1" only when type is "1"; every other type gives "2".
                            string state = "1";//强制决定刷卡或者上午下班
                            if (type != "1")
                            {
                                state = "2";//刷卡或者上班
                            }

                            string creatorid = AD_ACCOUNT;
                            string deviceid = jsonData["device_id"].ToString();
                            // For type "2", each person gets one attendance row and one record row
                            // with no prior check. CREATEDBY is the person's own account and the
                            // time comes from the database's getdate().
                            if (type == "2")
                            {
                                #region 第一次提交上班打卡
                                sql.Append(string.Format("insert into WF_Material_Doc_Attendance(                  GROUPID,                   AD_ACCOUNT,                     type,                                state,                  CREATEDBY,                    CREATEDAT,                  Latitude,                  Longitude  )"
                                                        + " values('{0}','{1}','{2}',      '{3}','{4}',getdate(),'{5}','{6}');",
                                    GROUPID, AD_ACCOUNT, type, state, creatorid, latitude, longitude));
                                sql.Append(string.Format("insert into WF_Material_Doc_AttendanceRecord(state,type,                AD_ACCOUNT,createdby,createdat,Latitude,Longitude) values (      '{0}','{1}','{2}',      '{3}',     getdate(),     '{4}', '{5}' ); ",
                                    state, type, AD_ACCOUNT, creatorid, latitude, longitude));
                                sql.AppendLine("");
                                #endregion
                            }
                            else
                            {
                                #region 可以第二次进行下班，不要第一次上班去
                                //下班存在上班点
                                string temsql = string.Format("select * from WF_Material_Doc_Attendance where state = 2 and AD_ACCOUNT ='{0}' and cast(createdat as date)=cast(getdate() as date)", AD_ACCOUNT);
                                // For other types, the person must already have a state-2
                                // attendance row created today before both rows are appended.
                                DataTable dt2 = SQLDBManger.getDbHelper(DBName).Query(temsql).Tables[0];
                                if (dt2.Rows.Count > 0)
                                {
                                    #region 点击上班打卡

                                    sql.Append(string.Format("insert into WF_Material_Doc_Attendance(                  GROUPID,                   AD_ACCOUNT,type,state,                  CREATEDBY,                    CREATEDAT, Latitude, Longitude )"
                                                            + " values('{0}','{1}','{2}',      '{3}','{4}',getdate(),'{5}',     '{6}' );",
                                        GROUPID, AD_ACCOUNT, type, state, creatorid, latitude, longitude));
                                    sql.Append(string.Format("insert into WF_Material_Doc_AttendanceRecord(state,type,AD_ACCOUNT,createdby,createdat,Latitude,Longitude) values ('{0}','{1}','{2}','{3}',getdate(),'{4}','{5}' ); ",
                                        state, type, AD_ACCOUNT, creatorid, latitude, longitude));
                                    sql.AppendLine("");

                                    #endregion
                                }
                                else
                                {
                                    // The first person without such a row stops the loop. The
                                    // statements collected so far are never executed, because the
                                    // method returns before the batch runs.
                                    hasnot = 1;
                                    states = string.Format("人员工号为{0}的工人暂时没有上班打卡记录", AD_ACCOUNT);
                                    break;
                                }
                                #endregion
                            }
                        }
                        if (hasnot == 1)
                        {
                            return Content(states);
                        }
                        #region 存在1>0 部分失败
                        // All collected statements run in one ExcueNoQuery call. Any positive
                        // result, even if fewer rows were affected than statements were built, is
                        // reported as "true".
                        if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sql.ToString()) > 0)
                        {
                            return Content("true");
                        }
                        else
                        {
                            return Content("false");
                        }
                        #endregion
                    }
                    else
                    {
                        // Rebuild path, used when membership counts match but names differ. Each
                        // person gets a fresh id from GenerateId, which is stored as the creator
                        // of the rows written for them.
                        StringBuilder resql = new StringBuilder();
                        for (int i = 0; i < jsonData["datalist"].Count(); i++)
                        {
                            string AD_ACCOUNT = EscapeSql(jsonData["datalist"][i]["AD_ACCOUNT"].ToString());
                            string GROUPID = EscapeSql(jsonData["datalist"][i]["Group"].ToString());
                            string rebuildId = global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GenerateId();
                            string state = "1";//强制决定刷卡或者上午下班
                            if (type != "1")
                            {
                                state = "2";//刷卡或者上班
                            }
                            if (type == "2")
                            {
                                
                                #region 更新补数据

                                // For type "2", today's state-1 rows of the person are located.
                                // Each one gets its coordinates overwritten and a new record row.
                                // For example, two such rows produce two updates and two record
                                // inserts, and none produce no statements for that person.
                                string chexksql = string.Format("select * from WF_Material_Doc_Attendance where state = 1 and cast(createdat as date)=cast(getdate() as date)  and AD_ACCOUNT ='{0}'", AD_ACCOUNT);
                                DataTable odt = SQLDBManger.getDbHelper(DBName).Query(chexksql).Tables[0];
                                foreach(DataRow dr in odt.Rows)
                                { 
                                #region 差异的数据进行校验补
                                resql.Append(string.Format("update WF_Material_Doc_Attendance set Latitude='{0}',Longitude='{1}' where ID = '{2}';",
                                    latitude, longitude,dr["ID"]));
                                #endregion
                                resql.Append(string.Format("insert into WF_Material_Doc_AttendanceRecord(state,type,AD_ACCOUNT,createdby,createdat,Latitude,Longitude) values ('{0}','{1}','{2}','{3}',getdate(),'{4}','{5}' ); ",
                                    state, type, AD_ACCOUNT, rebuildId,latitude,longitude));
                                resql.AppendLine("");
                                
                                #endregion
                                }
                            }
                            else
                            {
                                #region 提交删补数据 放开修改可以提交2次上班打卡 ，当天不可提交两次上班打卡

                                // For other types, the presence of a state '2' row today decides
                                // what gets cleared before re-inserting.
                                string chexksql1 = string.Format("select * from WF_Material_Doc_Attendance where state ='2' and AD_ACCOUNT='{0}' and cast(createdat as date)=cast(getdate() as date)", AD_ACCOUNT);
                                DataTable odt1 = SQLDBManger.getDbHelper(DBName).Query(chexksql1).Tables[0];
                                // With no such row, all of today's attendance rows for the person
                                // and today's type '2' record rows are deleted. The insertions
                                // after this branch then recreate the entry.
                                if (odt1.Rows.Count < 1)//当天没有上班打卡
                                {
                                    //删出所有记录，执行插入新数据
                                    resql.Append(string.Format("delete from WF_Material_Doc_Attendance where AD_ACCOUNT ='{0}' and cast(createdat as date) =cast(getdate() as date);",
                                       AD_ACCOUNT));
                                    resql.Append(string.Format("delete from WF_Material_Doc_AttendanceRecord where AD_ACCOUNT ='{0}' and cast(createdat as date) =cast(getdate() as date) and type ='2'; ",
                                        AD_ACCOUNT));
                                }
                                else
                                {
                                    //当天存在上班打卡为防止第二次上班打卡
                                    resql.Append(string.Format("delete from WF_Material_Doc_AttendanceRecord where AD_ACCOUNT ='{0}' and cast(createdat as date) =cast(getdate() as date) and state ='{1}' ; ",
                                        AD_ACCOUNT,1));
                                }
                                // In both cases a new attendance row and record row are then
                                // appended, so each rebuilt person ends with at least one fresh
                                // pair for today.
                                resql.Append(string.Format("insert into WF_Material_Doc_Attendance(GROUPID,AD_ACCOUNT,type,state,CREATEDBY,CREATEDAT,Latitude,Longitude) "
                                                        + " values('{0}','{1}','{2}',      '{3}','{4}',getdate(),'{5}','{6}');",
                                    GROUPID, AD_ACCOUNT, type, state, rebuildId,latitude, longitude));
                                resql.Append(string.Format("insert into WF_Material_Doc_AttendanceRecord(state,type,AD_ACCOUNT,createdby,createdat,Latitude,Longitude) values ('{0}','{1}','{2}','{3}',getdate(),'{4}','{5}' ); ",
                                    state, type, AD_ACCOUNT, rebuildId,latitude,longitude));
                                resql.AppendLine("");
                                #endregion
                            }
                        }
                        // The rebuild batch runs as one call, and a positive count is reported as
                        // "true" in the same way as the other branches.
                        if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(resql.ToString()) > 0)
                        {
                            return Content("true");
                        }
                        else
                        {
                            return Content("false");
                        }
                    } //假如和上次班组存在不一致现象，则只能重新全部提交
                }
                #endregion
                else
                {
                    #region 人员在班组变化情况下
                    // Branch taken when "E000190_3" returned no rows. No membership comparison is
                    // done, and each person is handled against today's existing rows.
                    StringBuilder commsql = new StringBuilder();
                    for (int i = 0; i < jsonData["datalist"].Count(); i++)
                    {
                        string GROUPID = EscapeSql(jsonData["datalist"][i]["Group"].ToString());
                        string AD_ACCOUNT = EscapeSql(jsonData["datalist"][i]["AD_ACCOUNT"].ToString());
                        string state = "1";//强制决定刷卡或者上午下班
                        if (type != "1")
                        {
                            state = "2";//刷卡或者上班
                        }
                        string rebuildId = global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GenerateId();
                        // For type "2", today's state '1' rows of the person are reused when
                        // present. Their coordinates and those of the record rows linked through
                        // MaterialDocAttendanceID are updated, keeping the first entry's creation
                        // time.
                        if (type == "2")
                        {
                            //由于不是同一个班组可能，可能上一次未交的，重新提交上。而在新版本上传数据的时间时间戳上会有问题，所以必须要要有第一的提交的时间，采用更新数据 
                            string tsql = string.Format(" select * from WF_Material_Doc_Attendance where AD_ACCOUNT='{0}' and state='{1}' and CAST(createdat as DATE)= cast(getdate() as date)", AD_ACCOUNT, 1);
                            DataTable dt1 = SQLDBManger.getDbHelper(DBName).Query(tsql).Tables[0];
                            if (dt1.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt1.Rows)
                                {
                                    commsql.Append(string.Format("update WF_Material_Doc_Attendance set Latitude='{0}',Longitude='{1}' where ID ='{2}' ; ",
                                        latitude, longitude, dr["ID"]));
                                    commsql.Append(string.Format("update WF_Material_Doc_AttendanceRecord set Latitude ='{0}',Longitude ='{1}' where MaterialDocAttendanceID = '{2}' ; ",
                                        latitude, longitude, dr["ID"]));
                                }
                            }
                            else
                            {
                                // Without an existing state '1' row today, a new attendance row
                                // and record row are inserted, with the generated id as creator.
                                commsql.Append(string.Format("insert into WF_Material_Doc_Attendance ( GROUPID, AD_ACCOUNT, type, state, CREATEDBY, CREATEDAT, Latitude, Longitude) "
                                                        + " values ('{0}','{1}','{2}', '{3}','{4}', getdate() ,'{5}','{6}'); ",
                                    GROUPID, AD_ACCOUNT, type, state, rebuildId, latitude, longitude));
                                commsql.Append(string.Format("insert into WF_Material_Doc_AttendanceRecord(state,type,AD_ACCOUNT,createdby,createdat,Latitude,Longitude) values ('{0}','{1}','{2}','{3}',getdate(),'{4}','{5}' ); ",
                                  state, type, AD_ACCOUNT, rebuildId,latitude,longitude));
                            }
                            commsql.AppendLine("");
                        }
                        else
                        {
                            //考虑全新体系
                            string sqladd = string.Format("select * from WF_Material_Doc_Attendance where state = 2 and AD_ACCOUNT ='{0}' and CAST(createdat as DATE)= cast(getdate() as date)",
                                AD_ACCOUNT);
                            // For other types, a state-2 row created today must already exist for
                            // the person before a new pair of rows is appended.
                            DataTable dt1 = SQLDBManger.getDbHelper(DBName).Query(sqladd).Tables[0];
                            if (dt1.Rows.Count > 0)
                            {
                                //加入下班
                                commsql.Append(string.Format("insert into WF_Material_Doc_Attendance( GROUPID, AD_ACCOUNT,type,state, CREATEDBY, CREATEDAT, Latitude, Longitude ) "
                                                        + " values ( '{0}','{1}','{2}','{3}', '{4}', getdate(), '{5}', '{6}' ); ",
                                    GROUPID, AD_ACCOUNT, type, state, rebuildId,latitude,longitude));
                                commsql.Append(string.Format("insert into WF_Material_Doc_AttendanceRecord(state,type,AD_ACCOUNT,createdby,createdat,Latitude,Longitude) values ('{0}','{1}','{2}','{3}',getdate(),'{4}','{5}' ); ",
                                    state, type, AD_ACCOUNT, rebuildId,latitude,longitude));
                                commsql.AppendLine("");
                            }
                            else
                            {
                                // A missing state-2 row returns that person's message at once, and
                                // nothing collected for earlier people is executed.
                                return Content(string.Format("人员工号为{0}的工人暂时没有上班打卡记录", AD_ACCOUNT));
                            }
                        }
                    }
                    // Executes the collected statements in one call. An empty datalist leaves the
                    // batch empty, and the result then depends only on what ExcueNoQuery returns
                    // for that.
                    if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(commsql.ToString()) > 0)
                    {
                        return Content("true");
                    }
                    else
                    {
                        return Content("false");
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // The exception text is returned through the same plain-text channel as "true",
                // "false" and the worker messages, so the client tells them apart only by content.
                return Content(e.Message);
            }
        }

        /// <summary>
        ///  转义拼入SQL语句的字符串值
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays within a '...' literal when
            // concatenated into SQL. For example, O'Neil becomes O''Neil. A null input is returned
            // as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
