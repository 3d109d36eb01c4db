/*
 * Passes calls through to the data layer. images resolves a BasePhoneInterface from the edition
 * name; the other four methods create a new DBUtility.PhoneInterface.UpdateWltDatabase on each
 * call and return its result unchanged. Nothing is kept between calls, so they may come in any
 * order. Parameter order differs between methods: images and GetWltCYDatabase take EditionName
 * first, the rest take the database name first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Data.SqlTypes;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public class UpdateWltDatabase
    {
        /// <summary>
        /// 批量获取产品图片
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="ptypeid">'产品'*'产品'</param>
        /// <returns></returns>
        public string images(string EditionName, string DbName, string ptypeid)
        {
            // The interface is chosen by EditionName, and DbName and ptypeid are forwarded exactly
            // as given.
            BasePhoneInterface _UpdateWltDatabase = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();
            return _UpdateWltDatabase.images(DbName, ptypeid);

        }




        /// <summary>
        /// 6位版高效更新从机本地销售数据库
        /// </summary>
        /// <returns></returns>
        public string UpdateWltDatabases(string dbname, string EditionName, string ZTCode)
        {

            // The fully qualified name is needed because this class is also called
            // UpdateWltDatabase; inside BLL.Interface an unqualified name would resolve to this
            // class.
            return new DBUtility.PhoneInterface.UpdateWltDatabase().UpdateWltDatabases(dbname, EditionName, ZTCode);

        }

        /// <summary>
        /// 6位版高效更新从机本地销售数据库
        /// </summary>
        /// <returns></returns>
        public Object GetWltCYDatabase(string EditionName, string xiwamaxtime, string xiwamaxnumber, string Table, string DbName, string LoginID)
        {
            // The Object is returned exactly as the data layer builds it, with all six arguments
            // passed in the same order.
            return new DBUtility.PhoneInterface.UpdateWltDatabase().GetWltCYDatabase(EditionName, xiwamaxtime, xiwamaxnumber, Table, DbName, LoginID);
        }



        /// <summary>
        /// 6位版高效更新从机本地客户数据库
        /// </summary>
        /// <returns></returns>
        public string UpdateWltDatabaseDealers(string DbName, string EditionName, string ZtCode)
        {
            // ZtCode is forwarded together with the database and edition names.
            return new DBUtility.PhoneInterface.UpdateWltDatabase().UpdateWltDatabaseDealers(DbName, EditionName, ZtCode);
        }

        /// <summary>
        /// 高效更新从机本地客户数据库
        /// </summary>
        /// <returns></returns>
        public string UpdateWltPicDatabases(string dbname, string EditionName)
        {
            // Only the database and edition names are passed; there is no account code here,
            // unlike the two update methods above.
            return new DBUtility.PhoneInterface.UpdateWltDatabase().UpdateWltPicDatabases(dbname, EditionName);

        }







        /// <summary>
        /// 获取产品图片(文件名/产品)
        /// </summary>
        /// <param name="image_path"></param>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public DataTable GetPTypeImage(string dbname, string EditionName, string ptypeid, string nubcount)
        {
            // nubcount is forwarded unchanged, and the DataTable comes back as the data layer
            // returns it.
            return new DBUtility.PhoneInterface.UpdateWltDatabase().GetPTypeImage(dbname, EditionName, ptypeid, nubcount);
        }





    }
}
