/*
 * Forwards bill checks and bill posting to the BasePhoneInterface of the edition named by the
 * caller, passing the account-set name and bill identifiers unchanged. The edition name itself is
 * not forwarded to the interface. No state is kept between calls, so the three operations can be
 * called in any order.
 */
using System.Data;
using Newtonsoft.Json;
using DBUtility.PhoneInterface;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;

namespace BLL.Interface
{
    /// <summary>
    /// 单据过账
    /// </summary>
    public class BillPosting
    {
        public BillPosting() { }

        #region 判断该单据是否有保存
       
        /// <summary>
        /// 判断该单据是否有保存
        /// </summary>
        /// <param name="DbName">账套名称</param>
        /// <param name="editionname">版本名称</param>
        /// <param name="billnumberid">单据ID</param>
        /// <param name="billtypeid">单据类型</param>
        /// <returns></returns>
        public bool IfEXistsBillcode(string DbName, string editionname, string billnumberid, string billtypeid)
        {
            // Whether the bill counts as saved is decided entirely by the edition's interface for
            // this bill ID and type.
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            return ZHB.IfEXistsBillcode(DbName, billnumberid, billtypeid);
            
        }
        #endregion

        #region 判断是否可以对该单据进行操作
        /// <summary>
        /// 判断是否可以对该单据进行操作
        /// </summary>
        /// <param name="DbName">账套名称</param>
        /// <param name="editionname">版本名称</param>
        /// <param name="billnumberid">单据ID</param>
        /// <param name="BillTypeID">单据类型</param>
        /// <returns></returns>
        public bool ifDataTrue(string DbName, string editionname, string billnumberid, string BillTypeID)
        {
            // Whether the bill may be operated on is decided entirely by the edition's interface.
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            return ZHB.ifDataTrue(DbName, billnumberid, BillTypeID);

        }
        #endregion

        #region 客户单据过账
        /// <summary>
        /// 客户单据
        /// </summary>
        /// <param name="DbName">账套名称</param>
        /// <param name="vchcode">号码</param>
        /// <param name="editionname">版本名称</param>
        /// <returns></returns>
        public DataTable Posting(string DbName, string vchcode, string editionname)
        {
            BasePhoneInterface ZHB = PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            // Returns whatever table the edition's posting produces for vchcode; this class
            // neither inspects nor alters it.
            return ZHB.Posting(DbName, vchcode);

        }
        #endregion

        #region 返回结果类
        /// <summary>
        /// Carries a posting outcome as three strings: success, message type and detail text.
        /// </summary>
        public class GraspBillDlyAccount
        {
            public GraspBillDlyAccount() { }
            public string Success { get; set; }
            public string MsgType { get; set; }
            public string Detail { get; set; }
        }
        #endregion
    }
}
