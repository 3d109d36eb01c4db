/*
 * Attendance sign-in business logic that sits on top of one data-access object. The two query
 * methods take the DataTable returned by the data layer and turn each row, by column name, into a
 * flat object whose fields are all strings. The two submit methods pass their arguments straight
 * through and return the data layer's ReturnList without changing it. The only state is the
 * data-access instance, and the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 考勤签到
    /// </summary>
    public class Belrator_UserKaoQin
    {
        /// <summary>
        /// Created once per business object and used by all four methods. The class keeps no other
        /// state, so separate instances do not affect each other.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Belrator_UserKaoQin dal = new DBUtility.PhoneInterface.Belrator_UserKaoQin();

        public Belrator_UserKaoQin()
        { }


        /// <summary>
        /// 获取考勤查询结果（按员工拆分）
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="LoginID">登录人ID</param>
        /// <param name="BeginDate">开始日期YYYY-MM-DD</param>
        /// <param name="EndDate">截至日期YYYY-MM-DD</param>
        /// <param name="OneSelf">是否仅查询本人（是1，否0）</param>
        /// <param name="UseID">查询目标员工ID</param>
        /// <param name="State">有异常或全部（有异常2，全部0）</param>
        /// <param name="TeamID">班组ID</param>
        /// <param name="CountNub">每日包涵班种数量</param>
        /// <returns></returns>
        public List<Belrator_UserKaoQin.GetUserKaoQinStateAllData> GetUserKaoQinList(string DbName, string LoginID, string BeginDate, string EndDate, string OneSelf, string UseID, string State, string TeamID, string CountNub)
        {
            // The new DataTable is replaced by the data layer's result on the next line. Only
            // CountNub is converted here. A null value throws ArgumentNullException, text like
            // "2a" throws FormatException, and a value beyond the int range throws
            // OverflowException, all before any database call. The other strings go through
            // without any checks.
            DataTable dt = new DataTable();
            dt = dal.GetUserKaoQinList(DbName, LoginID, BeginDate, EndDate, OneSelf, UseID, State, TeamID, int.Parse(CountNub));
            // The result holds one object per row, in the data layer's order. An empty table gives
            // an empty list, not null.
            List<Belrator_UserKaoQin.GetUserKaoQinStateAllData> Return = new List<Belrator_UserKaoQin.GetUserKaoQinStateAllData>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Every column named here must be in the table, or the indexer throws
                // ArgumentException. A database null becomes "" through DBNull.ToString(), so a
                // day with no sign-out gives SignOutTimer == "" rather than null. The column keys
                // are matched exactly as written, including "SingInID".
                Return.Add(new Belrator_UserKaoQin.GetUserKaoQinStateAllData()
                {
                    LoginID = dt.Rows[i]["LoginID"].ToString(),
                    LoginName = dt.Rows[i]["LoginName"].ToString(),
                    Date = dt.Rows[i]["Date"].ToString(),
                    SingInID = dt.Rows[i]["SingInID"].ToString(),
                    Week = dt.Rows[i]["Week"].ToString(),
                    SignInTimer = dt.Rows[i]["SignInTimer"].ToString(),
                    SignInState = dt.Rows[i]["SignInState"].ToString(),
                    SignInLongitude = dt.Rows[i]["SignInLongitude"].ToString(),
                    SignInLatitude = dt.Rows[i]["SignInLatitude"].ToString(),
                    SignInAddress = dt.Rows[i]["SignInAddress"].ToString(),
                    SignInSay = dt.Rows[i]["SignInSay"].ToString(),
                    SignInImage1 = dt.Rows[i]["SignInImage1"].ToString(),
                    SignInImage2 = dt.Rows[i]["SignInImage2"].ToString(),
                    SignInImage3 = dt.Rows[i]["SignInImage3"].ToString(),
                    SignOutID = dt.Rows[i]["SignOutID"].ToString(),
                    SignOutTimer = dt.Rows[i]["SignOutTimer"].ToString(),
                    SignOutState = dt.Rows[i]["SignOutState"].ToString(),
                    SignOutLongitude = dt.Rows[i]["SignOutLongitude"].ToString(),
                    SignOutLatitude = dt.Rows[i]["SignOutLatitude"].ToString(),
                    SignOutAddress = dt.Rows[i]["SignOutAddress"].ToString(),
                    SignOutSay = dt.Rows[i]["SignOutSay"].ToString(),
                    SignOutImage1 = dt.Rows[i]["SignOutImage1"].ToString(),
                    SignOutImage2 = dt.Rows[i]["SignOutImage2"].ToString(),
                    SignOutImage3 = dt.Rows[i]["SignOutImage3"].ToString(),
                    TimeID = dt.Rows[i]["TimeID"].ToString(),
                    TimeName = dt.Rows[i]["TimeName"].ToString(),
                    BeginTime = dt.Rows[i]["BeginTime"].ToString(),
                    EndTime = dt.Rows[i]["EndTime"].ToString(),
                });
            }
            // The list is new on every call and the caller owns it. Rows are not grouped or sorted
            // here, so any split by employee comes from the data layer's row order.
            return Return;
        }

        /// <summary>
        /// 提交考勤
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="LoginID"></param>
        /// <param name="SignType"></param>
        /// <param name="Longitude"></param>
        /// <param name="Latitude"></param>
        /// <param name="Address"></param>
        /// <param name="Distance"></param>
        /// <param name="Image1"></param>
        /// <param name="Image2"></param>
        /// <param name="Image3"></param>
        /// <param name="SAY"></param>
        /// <param name="PhoneNum"></param>
        /// <param name="TeamID"></param>
        /// <param name="TimeID"></param>
        /// <returns></returns>
        public List<Model.JsonClass.ReturnList> SubmitUserKaoQin(string DbName, string EditionName, string LoginID, string SignType, string Longitude, string Latitude, string Address, string Distance, string Image1, string Image2, string Image3, string SAY, string PhoneNum, string TeamID, string TimeID)
        {
            // The empty list is thrown away as soon as the data layer's list is assigned. This
            // method adds no validation, conversion or error handling to the submitted values.
            List<Model.JsonClass.ReturnList> Return = new List<Model.JsonClass.ReturnList>();
            // Coordinates, distance and image values are forwarded as the caller's strings. Any
            // parsing or range check happens in the data layer, not here.
            Return = dal.SubmitUserKaoQin(DbName, EditionName, LoginID, SignType, Longitude, Latitude, Address, Distance, Image1, Image2, Image3, SAY, PhoneNum, TeamID, TimeID);
            // The ReturnList from the data layer is returned as it is, so the caller sees exactly
            // the outcome the data layer reports.
            return Return;
        }

        /// <summary>
        /// 提交退勤说明
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="LoginID">登录人ID</param>
        /// <param name="SignType">快速编辑类型</param>
        /// <param name="SignID">快速编辑对象ID</param>
        /// <param name="Say">备注</param>
        /// <param name="Date">日期</param>
        /// <param name="TimeID">对象所在班次ID</param>
        /// <param name="TeamID">对象所在班组ID</param>
        /// <returns></returns>
        public List<Model.JsonClass.ReturnList> SubmitKaoQinSay(string DbName, string LoginID, string SignType, string SignID, string Say, string Date, string TimeID, string TeamID)
        {
            // As in SubmitUserKaoQin, this empty list is replaced right away by the data layer's
            // result.
            List<Model.JsonClass.ReturnList> Return = new List<Model.JsonClass.ReturnList>();
            // Date, TimeID and TeamID are forwarded as given, with no format check on Date at this
            // level.
            Return = dal.SubmitKaoQinSay(DbName, LoginID, SignType, SignID, Say, Date, TimeID, TeamID);
            return Return;
        }

        /// <summary>
        /// 获取今日签到状态
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="LoginID"></param>
        /// <param name="TeamID"></param>
        /// <returns></returns>
        public List<Belrator_UserKaoQin.GetUserKaoQinStateData> GetUserKaoQinState(string DbName, string LoginID, string TeamID)
        {
            // Unlike GetUserKaoQinList, nothing is parsed here, so this method cannot throw on a
            // badly formed argument before the data layer call.
            DataTable dt = new DataTable();
            dt = dal.GetUserKaoQinState(DbName, LoginID, TeamID);
            List<Belrator_UserKaoQin.GetUserKaoQinStateData> Return = new List<Belrator_UserKaoQin.GetUserKaoQinStateData>();
            // One status object is built per returned row. With no rows, the caller gets an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The same column rule applies here: all twelve named columns must exist. A null
                // cell turns into an empty string, so a missing SignIn or SignOut value reads as
                // "".
                Return.Add(new Belrator_UserKaoQin.GetUserKaoQinStateData()
                {
                    SignIn = dt.Rows[i]["SignIn"].ToString(),
                    SignInState = dt.Rows[i]["SignInState"].ToString(),
                    SignInTimer = dt.Rows[i]["SignInTimer"].ToString(),
                    SignInSay = dt.Rows[i]["SignInSay"].ToString(),
                    SignOut = dt.Rows[i]["SignOut"].ToString(),
                    SignOutState = dt.Rows[i]["SignOutState"].ToString(),
                    SignOutTimer = dt.Rows[i]["SignOutTimer"].ToString(),
                    SignOutSay = dt.Rows[i]["SignOutSay"].ToString(),
                    TimeID = dt.Rows[i]["TimeID"].ToString(),
                    TimeName = dt.Rows[i]["TimeName"].ToString(),
                    BeginTime = dt.Rows[i]["BeginTime"].ToString(),
                    EndTime = dt.Rows[i]["EndTime"].ToString(),
                });
            }
            // The caller gets a new list filled only from this query's rows.
            return Return;
        }

        /// <summary>
        /// Result row for GetUserKaoQinState, filled only by that method. It holds the sign-in and
        /// sign-out values for one row along with its TimeID, TimeName, BeginTime and EndTime.
        /// Every field is a string copied through ToString, so times and states keep the text form
        /// the query produced.
        /// </summary>
        public class GetUserKaoQinStateData
        {
            public GetUserKaoQinStateData()
            { }
            public string SignIn { get; set; }
            public string SignInState { get; set; }
            public string SignInTimer { get; set; }
            public string SignInSay { get; set; }
            public string SignOut { get; set; }
            public string SignOutState { get; set; }
            public string SignOutTimer { get; set; }
            public string SignOutSay { get; set; }
            public string TimeID { get; set; }
            public string TimeName { get; set; }
            public string BeginTime { get; set; }
            public string EndTime { get; set; }
        }

        /// <summary>
        /// Result row for GetUserKaoQinList. For one row it combines employee and date fields with
        /// sign-in details, sign-out details and shift details. Values are plain strings and are
        /// not parsed. Renaming a property means changing the initializer in GetUserKaoQinList, and
        /// renaming a column means changing its string key there as well.
        /// </summary>
        public class GetUserKaoQinStateAllData
        {
            public GetUserKaoQinStateAllData()
            { }
            public string LoginID { get; set; }
            public string LoginName { get; set; }
            public string Date { get; set; }
            public string Week { get; set; }

            /// <summary>
            /// SingInID is filled from the column of the same spelling, unlike the SignIn prefix
            /// used by the fields below.
            /// </summary>
            public string SingInID { get; set; }
            public string SignInTimer { get; set; }
            public string SignInState { get; set; }
            public string SignInLongitude { get; set; }
            public string SignInLatitude { get; set; }
            public string SignInAddress { get; set; }
            public string SignInSay { get; set; }
            public string SignInImage1 { get; set; }
            public string SignInImage2 { get; set; }
            public string SignInImage3 { get; set; }

            public string SignOutID { get; set; }
            public string SignOutTimer { get; set; }
            public string SignOutState { get; set; }
            public string SignOutLongitude { get; set; }
            public string SignOutLatitude { get; set; }
            public string SignOutAddress { get; set; }
            public string SignOutSay { get; set; }
            public string SignOutImage1 { get; set; }
            public string SignOutImage2 { get; set; }
            public string SignOutImage3 { get; set; }

            /// <summary>
            /// These shift fields match those in GetUserKaoQinStateData and are filled from the
            /// same column names.
            /// </summary>
            public string TimeID { get; set; }
            public string TimeName { get; set; }
            public string BeginTime { get; set; }
            public string EndTime { get; set; }

        }
    }
}
