/*
 * Customer records are read and written through phone-interface back ends picked by edition name,
 * and this class only selects the back end and passes arguments through. GetData and UploadData
 * always use the "ZH" back end, while fzUploadData, AddBtype and AddBtypeHistory use the edition
 * the caller names. UploadData first checks the account database's Config table and, when a
 * matching row exists, updates the customer through the caller's edition before uploading through
 * "ZH". AddBtype substitutes a zero credit limit when none is given. No state is kept between
 * calls, since each forwarding method fetches its back end anew.
 */
using System;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json;
namespace BLL.Interface
{
    /// <summary>
    /// 添加客户
    /// </summary>
    public  class AddBtypeBLL
    {
        public AddBtypeBLL() { }
        /// <summary>
        /// Returns one LookBtypee per row that the "ZH" back end returns for the database and
        /// customer ID, in row order, so an empty table yields an empty list rather than null.
        /// </summary>
        public List<LookBtypee> GetData(string DbName, string BTypeid)
        {

            // The edition is fixed to "ZH" here, so callers cannot choose which back end reads the
            // images.
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion("ZH");
            List<LookBtypee> list = new List<LookBtypee>();
            DataTable dt = ZHB.GetData(DbName, BTypeid);
            // Each row must have Image1, Image2 and Image3 columns, or the indexer throws. Values
            // are trimmed with string.Trim, not with this class's Trim method.
            for (int J = 0; J < dt.Rows.Count; J++)
            {
                list.Add(new LookBtypee
                {

                    Image1 = dt.Rows[J]["Image1"].ToString().Trim(),

                    Image2 = dt.Rows[J]["Image2"].ToString().Trim(),
                    Image3 = dt.Rows[J]["Image3"].ToString().Trim(),

                });
            }
            // The table is disposed only after every row has been copied into plain strings, so
            // the returned list does not depend on it.
            dt.Dispose();
            return list;
        }
        /// <summary>
        ///  上传客户信息
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BTypeID">客户ID（新建客户时为空）</param>
        /// <param name="ETypeID">发起人员ID</param>
        /// <param name="OldAddress">客户原地址</param>
        /// <param name="NewAddress">辅助功能修改后的地址</param>
        /// <param name="UpdateReason">修改事由</param>
        /// <param name="Person">联系人</param>
        /// <param name="Mobile">手机</param>
        /// <param name="Image1">图片</param>
        /// <param name="Image2">图片2</param>
        /// <param name="Image3">图片3</param>
        /// <param name="Longitude">经度</param>
        /// <param name="Latitude">纬度</param>
        /// <param name="Distance">偏移量</param>
        /// <returns>是否成功</returns>
        public bool UploadData(string DbName, string EditionName, string BTypeID, string ETypeID, string OldAddress, string NewAddress, string UpdateReason, string Person, string Mobile, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string LineName, string btypename, string phone, string priceType, string ClassID, string AreaID,string VisitDay, string EmployeeID,string ARCredit, string LevelID)
        {
            // The final upload always goes through "ZH", whatever EditionName is. EditionName is
            // used only for the optional UpdateBtype step.
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion("ZH");
            string LocationX = "";
            string LocationY = "";
            // Only the number of matching Config rows matters. Any count above zero turns on the
            // update step, so duplicate rows behave the same as one.
            string SQL = "SELECT  Count(*)  FROM Config WHERE ID='APPTOSUPLIERANDSUSTOMER'  ";
            // The query runs on the account database named by DbName. A result with no tables or
            // rows throws here, before anything is written.
            int IsReaderLocationXY = Convert.ToInt32(DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).Query(SQL).Tables[0].Rows[0][0]);
            if (IsReaderLocationXY > 0)
            {
            
                // The result of UpdateBtype is not checked. UploadData still runs and decides the
                // return value even if this update fails, and an exception here stops the upload.
                bool updated = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UpdateBtype(DbName, BTypeID, NewAddress, UpdateReason, Person, Mobile, btypename, phone, EmployeeID, ARCredit, priceType);
            }
            // The return value comes only from the "ZH" upload. LocationX and LocationY are passed
            // as they were initialised and are never set in this method.
            return ZHB.UploadData(DbName, BTypeID, ETypeID, OldAddress, NewAddress, UpdateReason, Person, Mobile, Image1, Image2, Image3, Longitude, Latitude, Distance, LineID, LineName, btypename, phone, priceType, ClassID, AreaID, VisitDay, EmployeeID, ARCredit, LocationX, LocationY, LevelID);
        }
        /// <summary>
        ///  上传客户未解锁过辅助功能
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="LoginID"></param>
        /// <param name="Address"></param>
        /// <param name="Person"></param>
        /// <param name="Mobile"></param>
        /// <param name="BTypeName"></param>
        /// <param name="Phone"></param>
        /// <param name="Comment"></param>
        /// <param name="PriceTypeid"></param>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public string fzUploadData(string DbName, string EditionName, string BTypeID_, string LoginID, string Address, string Person, string Mobile, string BTypeName, string Phone, string Comment, string PriceTypeid, string UserCode)
        {
            // The back end is chosen by EditionName, and EditionName is also passed on, so the
            // back end receives it as an argument.
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return ZHB.fzUploadData(DbName, EditionName, BTypeID_, LoginID, Address, Person, Mobile, BTypeName, Phone, Comment, PriceTypeid, UserCode);
        }

        /// <summary>
        /// 新增客户
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="editionname"></param>
        /// <param name="Parid">上级ID</param>
        /// <param name="UserCode">客户编号</param>
        /// <param name="FullName">客户全名</param>
        /// <param name="TelAndAddress">客户地址</param>
        /// <param name="LinkMan1">客户联系人</param>
        /// <param name="LinkMobile1">客户联系人手机</param>
        /// <param name="LinkTel1">客户联系人固定号码</param>
        /// <param name="LinkComment1">客户简介</param>
        /// <param name="pricetype">价格类型ID</param>
        /// <param name="ETypeID">操作人员</param>
        /// <param name="UpdateReason">备注</param>
        /// <param name="Image1">图片1</param>
        /// <param name="Image2">图片2</param>
        /// <param name="Image3">图片3</param>
        /// <param name="Longitude">经度</param>
        /// <param name="Latitude">纬度</param>
        /// <param name="Distance">偏移量</param>
        /// <param name="LineID">线路ID</param>
        /// <param name="LoginId">开发人ID</param>
        /// <param name="GatherBTypeID">账套ID</param>
        /// <param name="EmployeeID">员工ID</param>
        /// <param name="ClassID">客户分类</param>
        /// <param name="AreaID">区域ID</param>
        /// <param name="VisitDay">并发业务员</param>
        /// <param name="LevelID">客户等级ID</param>
        /// <param name="ARCredit">最大赊销额</param>
        /// <returns>返回新增数据的ID</returns>
        public string AddBtype(string DbName, string editionname, string Parid, string UserCode, string FullName, string TelAndAddress, string LinkMan1, string LinkMobile1, string LinkTel1, string LinkComment1, string pricetype, string ETypeID, string UpdateReason, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string LoginId, string GatherBTypeID, string EmployeeID,string ClassID,string AreaID,string VisitDay,string LevelID,string ARCredit)
        {
           // The back end is chosen by editionname before ARCredit is normalised, but it is only
           // called afterwards.
           BasePhoneInterface ZHB= PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            // A null or empty credit limit becomes "0", so a call with ARCredit = "" sends "0".
            // Whitespace such as " " is not empty and is passed through unchanged.
            if (string.IsNullOrEmpty(ARCredit))
            {
                ARCredit = "0";
            }
            return ZHB.AddBtype(DbName, editionname, Parid, UserCode, FullName, TelAndAddress, LinkMan1, LinkMobile1, LinkTel1, LinkComment1, pricetype, ETypeID, UpdateReason, Image1, Image2, Image3, Longitude, Latitude, Distance, LineID, LoginId, GatherBTypeID, EmployeeID,ClassID,AreaID,VisitDay,LevelID,ARCredit);
        }
        /// <summary>
        /// Holds the three image strings of one row read by GetData.
        /// </summary>
        public class LookBtypee
        {
            public LookBtypee() { }
            public string Image1 { get; set; }
            public string Image2 { get; set; }
            public string Image3 { get; set; }
        }
        public class Result
        {
            public Result() { }
            public string result { get; set; }
        }
        /// <summary>
        /// Removes every occurrence of each listed two-character sequence in turn. A null argument
        /// throws NullReferenceException, because Replace is called on it directly.
        /// </summary>
        public string Trim(string zifu)
        {
            // The replacements run in sequence, so text joined up by an earlier removal can be
            // matched by a later one.
            return zifu.Replace("àÜ", "").Replace("áÙ", "").Replace("âÒ", "").Replace("ãË", "").Replace("äÄ", "").Replace("åý", "").Replace("æö", "").Replace("çï", "").Replace("èì", "").Replace("éå", "").Replace("âê", "").Replace("âê", "").Replace("ëõ", "").Replace("ìç", "").Replace("îü", "").Replace("òÔ", "");
        }

        /// <summary>
        /// Returns the integer result of the selected back end's history insert for the given
        /// customer ID, code and name.
        /// </summary>
        public int AddBtypeHistory(string DbName, string EditionName, string LoginID, string Btypeid, string BTypeCode, string BTypeName, string Comment)
        {
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // EditionName selects the back end but is not passed on, unlike in fzUploadData.
            return ZHB.AddBtypeHistory(DbName, LoginID, Btypeid, BTypeCode, BTypeName, Comment);
        }
    }
}
