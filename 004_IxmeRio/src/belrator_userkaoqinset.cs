/*
 * Passes attendance-setting operations through to a LanvaTro.belrator_userkaoqinset data object
 * created with each instance. These cover saving the rule set, dates and login IDs, clearing those
 * lists, updating longitude and latitude, and reading back settings, monthly dates, names and
 * punch records. Every method hands its arguments over unchanged, in the order received, and
 * returns the data object's result. The delete methods take no arguments, so which rows they
 * remove is decided entirely by the data object.
 */
using System.Data;

namespace IxmeRio
{
    public class belrator_userkaoqinset
    {
        #region 构造函数
        private readonly LanvaTro.belrator_userkaoqinset dal = new LanvaTro.belrator_userkaoqinset();


        public belrator_userkaoqinset()
        { }
        #endregion

        /// <summary>
        /// The ten settings are all strings and reach the data object in exactly this order; the
        /// compiler cannot catch two swapped time values because every parameter has the same type.
        /// </summary>
        public bool insertdata(string KaoqinWeeks, string KaoqinBeginTime, string KaoqinEndTime, string KaoqinLAteTime, string KaoqinLAteTime2, string KaoqinoverTime, string KaoqinoverTime2, string Kaoqincompanyaddress, string Kaoqinrange, string ifPhoto)
        {
            return dal.insertdata(KaoqinWeeks, KaoqinBeginTime, KaoqinEndTime, KaoqinLAteTime, KaoqinLAteTime2, KaoqinoverTime, KaoqinoverTime2, Kaoqincompanyaddress, Kaoqinrange, ifPhoto);
        }

        public bool deletetdataloginid()
        {
            return dal.deletetdataloginid();
        }


        public string GetaDD()
        {
            return dal.GetaDD();
        }


        public bool deletetdatadate()
        {
            return dal.deletetdatadate();
        }

        public bool insertdatadate(string KaoqinDate, string typee)
        {
            return dal.insertdatadate(KaoqinDate, typee);
        }


        public DataTable Getdatadate()
        {
            return dal.Getdatadate();
        }


        /// <summary>
        /// The ID and name arrive as separate strings and are passed on as they are; nothing here
        /// checks that the name belongs to the ID.
        /// </summary>
        public bool insertdataloginid(string loginid, string loginanem)
        {
            return dal.insertdataloginid(loginid, loginanem);
        }
        public DataTable GetLoginid()
        {
            return dal.GetLoginid();
        }


        public DataTable Getdataset()
        {
            return dal.Getdataset();
        }
        /// <summary>
        /// Longitude and Latitude arrive as strings and are passed on without parsing, so their
        /// format is whatever the caller sends.
        /// </summary>
        public bool Update(string btypeid, string Longitude, string Latitude)
        {
            return dal.Update(btypeid, Longitude, Latitude);
        }

        /// <summary>
        /// 获取本月签到日期
        /// </summary>
        public DataTable GetMonthdate(int aMonth)
        {
            return dal.GetMonthdate(aMonth);
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        public string GetNameById(string aLoginID)
        {
            return dal.GetNameById(aLoginID);
        }

        /// <summary>
        /// 获取员工签到信息
        /// </summary>
        /// <param name="aLoginID">登录ID，对应工号</param>
        /// <param name="aQDate">签到日期</param>
        /// <param name="aFlag">两个求到看，早+晚签</param>
        public DataTable GetQDImageById(string aLoginID, string aQDate, string aFlag)
        {
            return dal.GetQDImageById(aLoginID, aQDate, aFlag);
        }


        /// <summary>
        /// 根据用户查询考勤
        /// </summary>
        /// <param name="aLoginID">用户ID</param>
        /// <param name="aStrDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        public DataTable GetPunchListByUser(string aLoginID, string aStrDate, string aEndDate, string aType)
        {
            return dal.GetPunchListByUser(aLoginID, aStrDate, aEndDate, aType);
        }



    }
}
