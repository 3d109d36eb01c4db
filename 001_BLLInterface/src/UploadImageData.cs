/*
 * Exposes mobile-interface operations for notices, promotions, audit flags, image types and
 * uploaded images. Each of these looks up the data-access implementation for the given edition
 * name and forwards the call with the database name, returning its result unchanged. ToDataTable
 * is a separate helper that turns a list of objects into a DataTable by reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Linq;

namespace BLL.Interface
{
    public class UploadImageData
    {
        #region 公共方法
        /// <summary>
        /// ILIST类型转换为DataTable
        /// </summary>
        public DataTable ToDataTable(IList list)
        {
            DataTable result = new DataTable();
            // An empty list returns a table with no columns and no rows.
            if (list.Count > 0)
            {
                // The schema comes only from the first element's runtime type, so every later
                // element must expose the same properties for GetValue to work.
                PropertyInfo[] propertys = list[0].GetType().GetProperties();
                foreach (PropertyInfo pi in propertys)
                {
                    // Each column is named after a property and typed with that property's type.
                    result.Columns.Add(pi.Name, pi.PropertyType);
                }


                for (int i = 0; i < list.Count; i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (PropertyInfo pi in propertys)
                    {
                        // Values are read by iterating the same propertys array, so their order
                        // matches the column order.
                        object obj = pi.GetValue(list[i], null);
                        tempList.Add(obj);
                    }
                    object[] array = tempList.ToArray();
                    // Passing true accepts changes, so the loaded rows have Unchanged state; the
                    // table has no primary key, so each call appends a new row.
                    result.LoadDataRow(array, true);
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 管理通知获取
        /// </summary>
        public DataTable ManageNoticeGetList(string EditionName, string DbName, string strWhere, string LoginID, string CountNub, string MsgType)
        {

            // strWhere, LoginID, CountNub and MsgType are passed through as given; any filtering
            // or paging is done by the versioned implementation.
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).ManageNoticeGetList(DbName, strWhere, LoginID, CountNub, MsgType);

        }

        /// <summary>
        /// 促销信息列表数据获取接口
        /// </summary>
        public DataTable ManagePromotionGetList(string EditionName, string DbName, string strWhere)
        {
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).ManagePromotionGetList(DbName, strWhere);
        }
        /// <summary>
        /// 是否审核
        /// </summary>
        public Boolean GetIfAudit(string EditionName, string DbName, string ETypeID_)
        {
            // Whether the employee identified by ETypeID_ needs audit is decided entirely by the
            // versioned implementation.
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetIfAudit(DbName, ETypeID_);
        }
        /// <summary>
        /// 返回账套的唯一码
        /// </summary>

        public string ZtUnique(string EditionName, string DbName)
        {
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).ZtUnique(DbName);
        }

        public System.Data.DataTable ManageRecommendedGetList(string EditionName, string DbName, string strWhere)
        {
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).ManageRecommendedGetList(DbName, strWhere);
        }

        /// <summary>
        /// Returns the integer produced by the versioned implementation for the inserted list
        /// entry.
        /// </summary>
        public int UploadImagelistAdd(string EditionName, string DbName, Model.UploadImage_list model)
        {
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UploadImagelistAdd(DbName, model);
        }

        public System.Data.DataTable GetImageTypeById(string EditionName, string DbName, int id)
        {

            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetImageTypeById(DbName, id);
        }
        /// <summary>
        /// The existence checks and deletes below are keyed only by BillNumberID within the chosen
        /// database.
        /// </summary>
        public bool UploadImageExists(string EditionName, string DbName, string BillNumberID)
        {

            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UploadImageExists(DbName, BillNumberID);
        }
        public bool UploadImageDelete(string EditionName, string DbName, string BillNumberID)
        {

            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UploadImageDelete(DbName, BillNumberID);
        }
        /// <summary>
        /// Works on the image-list records, as opposed to UploadImageExists and UploadImageDelete
        /// above, which call the image-record methods.
        /// </summary>
        public bool UpLoadImagelistExists(string EditionName, string DbName, string BillNumberID)
        {

            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UpLoadImagelistExists(DbName, BillNumberID);
        }

        public bool UpLoadImagelistDelete(string EditionName, string DbName, string BillNumberID)
        {
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UpLoadImagelistDelete(DbName, BillNumberID);
        }

        /// <summary>
        /// Adds a Model.UploadImage record, whereas UploadImagelistAdd adds a
        /// Model.UploadImage_list record.
        /// </summary>
        public int UploadImageAdd(string EditionName, string DbName, Model.UploadImage model)
        {
            return DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).UploadImageAdd(DbName, model);
        }
    }
}
