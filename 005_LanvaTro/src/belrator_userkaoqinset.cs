using System;
using System.Data;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//Please add references
using static DBUtility.PhoneInterface.BillsDb;
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:belrator_userkaoqinset（考勤设置Belrator_UserKaoQinSet、日期Belrator_UserKaoQinDate、人员Belrator_UserKaoQinData、签到记录Belrator_UserKaoQin）
    /// </summary>
    public class belrator_userkaoqinset
    {
        public belrator_userkaoqinset()
        { }

        public bool insertdata(string KaoqinWeeks, string KaoqinBeginTime, string KaoqinEndTime, string KaoqinLAteTime, string KaoqinLAteTime2, string KaoqinoverTime, string KaoqinoverTime2, string Kaoqincompanyaddress, string Kaoqinrange, string ifPhoto)
        {
            string sql = "insert into Belrator_UserKaoQinSet(KaoqinWeeks,KaoqinBeginTime,KaoqinEndTime,KaoqinLAteTime,KaoqinLAteTime2,KaoqinoverTime,KaoqinoverTime2,Kaoqincompanyaddress,Kaoqinrange,ifPhoto)"
                + " values(@KaoqinWeeks,@KaoqinBeginTime,@KaoqinEndTime,@KaoqinLAteTime,@KaoqinLAteTime2,@KaoqinoverTime,@KaoqinoverTime2,@Kaoqincompanyaddress,@Kaoqinrange,@ifPhoto)";
            return DbHelperSQL.ExecuteSql(sql, new SqlParameter[] { P("@KaoqinWeeks", KaoqinWeeks), P("@KaoqinBeginTime", KaoqinBeginTime), P("@KaoqinEndTime", KaoqinEndTime), P("@KaoqinLAteTime", KaoqinLAteTime), P("@KaoqinLAteTime2", KaoqinLAteTime2), P("@KaoqinoverTime", KaoqinoverTime), P("@KaoqinoverTime2", KaoqinoverTime2), P("@Kaoqincompanyaddress", Kaoqincompanyaddress), P("@Kaoqinrange", Kaoqinrange), P("@ifPhoto", ifPhoto) }) > 0;
        }

        public bool deletetdataloginid()
        {
            return DbHelperSQL.ExecuteSql("delete from Belrator_UserKaoQinData") >= 0;
        }

        /// <summary>
        /// 公司考勤地址
        /// </summary>
        public string GetaDD()
        {
            DataTable dt = DbHelperSQL.Query("select top 1 Kaoqincompanyaddress from Belrator_UserKaoQinSet order by Num").Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        public bool deletetdatadate()
        {
            return DbHelperSQL.ExecuteSql("delete from Belrator_UserKaoQinDate") >= 0;
        }

        public bool insertdatadate(string KaoqinDate, string typee)
        {
            return DbHelperSQL.ExecuteSql("insert into Belrator_UserKaoQinDate(KaoqinDate,Type) values(@KaoqinDate,@Type)", new SqlParameter[] { P("@KaoqinDate", KaoqinDate), P("@Type", typee) }) > 0;
        }

        public DataTable Getdatadate()
        {
            return DbHelperSQL.Query("select KaoqinDate,Type from Belrator_UserKaoQinDate order by KaoqinDate").Tables[0];
        }

        public bool insertdataloginid(string loginid, string loginanem)
        {
            return DbHelperSQL.ExecuteSql("insert into Belrator_UserKaoQinData(LoginID,LoginName) values(@LoginID,@LoginName)", new SqlParameter[] { P("@LoginID", loginid), P("@LoginName", loginanem) }) > 0;
        }

        public DataTable GetLoginid()
        {
            return DbHelperSQL.Query("select LoginID,LoginName from Belrator_UserKaoQinData order by LoginID").Tables[0];
        }

        public DataTable Getdataset()
        {
            return DbHelperSQL.Query("select * from Belrator_UserKaoQinSet order by Num").Tables[0];
        }

        /// <summary>
        /// 更新往来单位经纬度
        /// </summary>
        public bool Update(string btypeid, string Longitude, string Latitude)
        {
            return DbHelperSQL.ExecuteSql(" update Belrator_Latitude set longitude=@Longitude,latitude=@Latitude where btypeid=@btypeid ", new SqlParameter[] { P("@Longitude", Longitude), P("@Latitude", Latitude), P("@btypeid", btypeid) }) > 0;
        }

        /// <summary>
        /// 今年某月有签到的日期
        /// </summary>
        public DataTable GetMonthdate(int aMonth)
        {
            return DbHelperSQL.Query("select distinct left(SignDate,10) SignDate from Belrator_UserKaoQin where left(SignDate,7)=@Month order by SignDate", new SqlParameter[] { P("@Month", DateTime.Now.Year + "-" + aMonth.ToString("00")) }).Tables[0];
        }

        public string GetNameById(string aLoginID)
        {
            DataTable dt = DbHelperSQL.Query("select LoginName from Belrator_User where LoginID=@LoginID", new SqlParameter[] { P("@LoginID", aLoginID) }).Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// 员工某日某签到类型的照片
        /// </summary>
        public DataTable GetQDImageById(string aLoginID, string aQDate, string aFlag)
        {
            return DbHelperSQL.Query("select Image1,Image2,Image3 from Belrator_UserKaoQin where LoginID=@LoginID and left(SignDate,10)=@QDate and SignType=@SignType", new SqlParameter[] { P("@LoginID", aLoginID), P("@QDate", aQDate), P("@SignType", aFlag) }).Tables[0];
        }

        /// <summary>
        /// 员工在日期范围内的签到记录，aType为空时不限签到类型
        /// </summary>
        public DataTable GetPunchListByUser(string aLoginID, string aStrDate, string aEndDate, string aType)
        {
            return DbHelperSQL.Query("select * from Belrator_UserKaoQin where LoginID=@LoginID and left(SignDate,10)>=@StrDate and left(SignDate,10)<=@EndDate and (@SignType='' or SignType=@SignType) order by SignDate", new SqlParameter[] { P("@LoginID", aLoginID), P("@StrDate", aStrDate), P("@EndDate", aEndDate), P("@SignType", aType) }).Tables[0];
        }
    }
}
