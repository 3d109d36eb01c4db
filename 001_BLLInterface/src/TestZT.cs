/*
 * Looks up 帐套 rows through GetZTList using one BasePhoneInterface per TestZT instance; TestVersion
 * reads the server version through a new BasePhoneInterface on each call.
 */
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 帐套列表与帐套检测 (系统库的 Belrator_ZT)
    /// </summary>
    public class TestZT
    {
        private readonly BasePhoneInterface dal = new BasePhoneInterface();

        /// <summary>帐套编号是否存在</summary>
        public bool GetList(string ZTCode)
        {
            // A null code is sent as "", and any returned row counts as existing.
            return dal.GetZTList(ZTCode ?? "", "").Rows.Count > 0;
        }

        public DataTable GetListData()
        {
            // Passes null as the code, unlike GetList, which never sends null.
            return dal.GetZTList(null, "");
        }

        /// <summary>虚拟服务器的帐套</summary>
        public DataTable GetListvirtualData(string Virtual)
        {
            return dal.GetZTList(null, Virtual);
        }

        public bool GetListvirytual(string ZTCode, string Virtual)
        {
            return dal.GetZTList(ZTCode ?? "", Virtual).Rows.Count > 0;
        }
    }

    /// <summary>
    /// 服务器程序的版本
    /// </summary>
    public class TestVersion
    {
        public string GetList(string DbName)
        {
            return new BasePhoneInterface().GetServerVersion(DbName);
        }
    }
}
