/*
 * Records attendance punches and reports them per person, day and shift. SubmitUserKaoQin inserts
 * a punch and grades it against the shift row in Belrator_UserKaoQinTime at insert time,
 * SubmitKaoQinSay attaches a note to an existing punch, and the two readers pair each sign-in with
 * its sign-out. Both readers take the latest punch of each type by highest Num, so a repeated
 * punch for the same shift replaces the earlier one in the results. TimeID is stored as text,
 * which is why the shift table's TimeID is converted to varchar before every comparison.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 考勤: 打卡记在 Belrator_UserKaoQin (SignType 0 上班 1 下班), 班次取 Belrator_UserKaoQinTime.
    /// State: 0 正常, 1 迟到或早退.
    /// </summary>
    public class Belrator_UserKaoQin
    {
        /// <summary>期间内每人每日每班次一行, 上班与下班打卡并列; State "2" 只要有异常的行 (CountNub 为每日班次数, 由手机排版用)</summary>
        public DataTable GetUserKaoQinList(string DbName, string LoginID, string BeginDate, string EndDate, string OneSelf, string UseID, string State, string TeamID, int CountNub)
        {
            // Rows come from the distinct (LoginID, SignDate, TimeID) groups of punches in the
            // range, so a day with no punch at all does not appear. An empty TeamID or UseID turns
            // that filter off, OneSelf '1' keeps only the caller's rows, and State '2' keeps rows
            // where a punch is missing or either punch has State '1'.
            return Table(DbName, "select d.LoginID,u.LoginName,d.SignDate Date,datename(weekday,d.SignDate) Week,i.Num SingInID,i.SignTime SignInTimer,i.State SignInState,i.Longitude SignInLongitude,i.Latitude SignInLatitude,i.Address SignInAddress,i.Say SignInSay,"
                + " i.Image1 SignInImage1,i.Image2 SignInImage2,i.Image3 SignInImage3,o.Num SignOutID,o.SignTime SignOutTimer,o.State SignOutState,o.Longitude SignOutLongitude,o.Latitude SignOutLatitude,o.Address SignOutAddress,o.Say SignOutSay,"
                + " o.Image1 SignOutImage1,o.Image2 SignOutImage2,o.Image3 SignOutImage3,d.TimeID,t.TimeName,t.BeginTime,t.EndTime"
                + " from (select distinct LoginID,SignDate,TimeID from Belrator_UserKaoQin where SignDate>=@BeginDate and SignDate<=@EndDate and (isnull(@TeamID,'')='' or TeamID=@TeamID)) d"
                + " left join Belrator_User u on u.LoginID=d.LoginID left join Belrator_UserKaoQinTime t on convert(varchar(100),t.TimeID)=d.TimeID"
                + " left join Belrator_UserKaoQin i on i.Num=(select max(Num) from Belrator_UserKaoQin where LoginID=d.LoginID and SignDate=d.SignDate and TimeID=d.TimeID and SignType='0')"
                + " left join Belrator_UserKaoQin o on o.Num=(select max(Num) from Belrator_UserKaoQin where LoginID=d.LoginID and SignDate=d.SignDate and TimeID=d.TimeID and SignType='1')"
                + " where (@OneSelf<>'1' or d.LoginID=@LoginID) and (isnull(@UseID,'')='' or d.LoginID=@UseID) and (@State<>'2' or i.Num is null or o.Num is null or i.State='1' or o.State='1')"
                + " order by d.SignDate,d.LoginID,t.BeginTime",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@TeamID", TeamID), P("@OneSelf", OneSelf), P("@LoginID", LoginID), P("@UseID", UseID), P("@State", State));
        }

        /// <summary>打卡; 对照班次时间记下是否迟到 (上班) 或早退 (下班)</summary>
        public List<Model.JsonClass.ReturnList> SubmitUserKaoQin(string DbName, string EditionName, string LoginID, string SignType, string Longitude, string Latitude, string Address, string Distance, string Image1, string Image2, string Image3, string SAY, string PhoneNum, string TeamID, string TimeID)
        {
            // Read once so that SignDate, SignTime and the HH:mm clock used for grading all
            // describe the same moment.
            DateTime now = DateTime.Now;
            // Selecting from a one-row table left-joined to the shift keeps the insert going when
            // TimeID matches no shift, in which case State is '0'. Otherwise, with a BeginTime of
            // 09:00, a sign-in at 09:05 gets State '1' and one at 08:55 gets '0'. A sign-out
            // earlier than EndTime gets '1'.
            int rows = Exec(DbName, "insert into Belrator_UserKaoQin (LoginID,SignType,SignDate,SignTime,State,Longitude,Latitude,Address,Distance,Image1,Image2,Image3,Say,PhoneNum,TeamID,TimeID)"
                + " select @LoginID,@SignType,@SignDate,@SignTime,case when t.TimeID is null then '0' when @SignType='0' and @Clock>t.BeginTime then '1' when @SignType='1' and @Clock<t.EndTime then '1' else '0' end,"
                + " @Longitude,@Latitude,@Address,@Distance,@Image1,@Image2,@Image3,@Say,@PhoneNum,@TeamID,@TimeID from (select 1 x) one left join Belrator_UserKaoQinTime t on convert(varchar(100),t.TimeID)=@TimeID",
                P("@LoginID", LoginID), P("@SignType", SignType), P("@SignDate", now.ToString("yyyy-MM-dd")), P("@SignTime", now.ToString("yyyy-MM-dd HH:mm:ss")), P("@Clock", now.ToString("HH:mm")),
                P("@Longitude", Longitude), P("@Latitude", Latitude), P("@Address", Address), P("@Distance", Distance), P("@Image1", Image1), P("@Image2", Image2), P("@Image3", Image3),
                P("@Say", SAY), P("@PhoneNum", PhoneNum), P("@TeamID", TeamID), P("@TimeID", TimeID));
            return new List<Model.JsonClass.ReturnList> { new Model.JsonClass.ReturnList { Success = rows > 0 ? "1" : "0", MsgType = "", Detail = "" } };
        }

        /// <summary>给一次打卡写说明 (只能是本人的)</summary>
        public List<Model.JsonClass.ReturnList> SubmitKaoQinSay(string DbName, string LoginID, string SignType, string SignID, string Say, string Date, string TimeID, string TeamID)
        {
            // Every key must match, LoginID included, so another user's punch is left unchanged
            // and Success becomes "0". An empty TeamID skips the team check.
            int rows = Exec(DbName, "update Belrator_UserKaoQin set Say=@Say where Num=@Num and LoginID=@LoginID and SignType=@SignType and SignDate=@Date and TimeID=@TimeID and (isnull(@TeamID,'')='' or TeamID=@TeamID)",
                P("@Say", Say), P("@Num", SignID), P("@LoginID", LoginID), P("@SignType", SignType), P("@Date", Date), P("@TimeID", TimeID), P("@TeamID", TeamID));
            return new List<Model.JsonClass.ReturnList> { new Model.JsonClass.ReturnList { Success = rows > 0 ? "1" : "0", MsgType = "", Detail = "" } };
        }

        /// <summary>今天本班组各班次的上下班打卡</summary>
        public DataTable GetUserKaoQinState(string DbName, string LoginID, string TeamID)
        {
            // Starts from the team's shifts that are not deleted, so each shift appears even with
            // no punch, showing SignIn or SignOut as '0'. Today is the server's date.
            return Table(DbName, "select case when i.Num is null then '0' else '1' end SignIn,i.State SignInState,i.SignTime SignInTimer,i.Say SignInSay,case when o.Num is null then '0' else '1' end SignOut,o.State SignOutState,o.SignTime SignOutTimer,o.Say SignOutSay,"
                + " t.TimeID,t.TimeName,t.BeginTime,t.EndTime from Belrator_UserKaoQinTime t"
                + " left join Belrator_UserKaoQin i on i.Num=(select max(Num) from Belrator_UserKaoQin where LoginID=@LoginID and SignDate=@Today and TimeID=convert(varchar(100),t.TimeID) and SignType='0')"
                + " left join Belrator_UserKaoQin o on o.Num=(select max(Num) from Belrator_UserKaoQin where LoginID=@LoginID and SignDate=@Today and TimeID=convert(varchar(100),t.TimeID) and SignType='1')"
                + " where t.TeamID=@TeamID and isnull(t.Deleted,0)=0 order by t.BeginTime",
                P("@LoginID", LoginID), P("@Today", DateTime.Now.ToString("yyyy-MM-dd")), P("@TeamID", TeamID));
        }
    }
}
