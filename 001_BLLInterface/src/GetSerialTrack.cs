/*
 * Answers serial-number queries: the serials on a bill, a serial's tracking history, serial stock,
 * and a serial lookup. Each public method picks a phone-interface object from the edition name and
 * calls its method of the same name. The JSON it returns is turned into a DataTable with
 * Newtonsoft, and each row's trimmed cell text is copied into a result object or a string. The
 * methods share no state and can be called in any order. Every column a method reads must be in
 * the returned table, except SSFullName, which GetSerialStock adds when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Model;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;


namespace BLL.Interface
{
    public class GetSerialTrack
    {
        /// <summary>
        /// One row of the GetSerial result: the KTypeID_, PTypeID_ and Serial cells, each trimmed.
        /// </summary>
        public class Serials
        {
            public string KTypeID_ { get; set; }

            public string PTypeID_ { get; set; }

            public string Serial { get; set; }
        }

        /// <summary>
        /// 追踪结果
        /// </summary>
        public class SerialTrack
        {
            /// <summary>
            /// 出库时间
            /// </summary>
            public string BillDate { get; set; }

            /// <summary>
            /// 单据名称
            /// </summary>
            public string BillName { get; set; }

            /// <summary>
            /// 责任人
            /// </summary>
            public string BFullName { get; set; }

            /// <summary>
            /// 仓库
            /// </summary>
            public string KTypeId { get; set; }

            /// <summary>
            /// 销售员
            /// </summary>
            public string SFullName { get; set; }

            public string PFullName { get; set; }

        }

        /// <summary>
        /// SerialStock 结果
        /// </summary>
        public class SerialStock
        {
            /// <summary>
            /// Every SerialStock field holds the trimmed text of the column with the same name in
            /// the stock query result.
            /// </summary>
            public string Serial { get; set; }
            public string PUserCode { get; set; }

            public string PFullName { get; set; }

            public string State { get; set; }

            public string SFullName { get; set; }

            public string BFullName { get; set; }

            public string InKtypeTime { get; set; }

            public string Comment { get; set; }

             public string SSFullName { get; set; }
        }

        /// <summary>
        /// 票据串码
        /// </summary>
        /// <param name="STypeID_">交易类型</param>
        /// <param name="BillNumberId">单号</param>
        /// <returns></returns>
        public string GetSerialBill(string DbName, string EditionName, string STypeID_, string BillNumberId,string BillType, string IsBusiness,string PtypeId)
        {
            // The edition name selects which BasePhoneInterface implementation runs the query.
            BasePhoneInterface p = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            string sDetail = "";
            DataTable dt = new DataTable();
            // If the bill type lookup gives a blank or whitespace-only id, the raw BillType value
            // is sent on unchanged.
            string sBillTypeID = Billtype.GetBillTypeid(BillType,EditionName);
            if (sBillTypeID.Trim() == "")
                sBillTypeID = BillType;
            dt = JsonConvert.DeserializeObject<DataTable>(p.GetSerialBill(DbName, STypeID_, BillNumberId, sBillTypeID, IsBusiness, PtypeId));
            int iCount = dt.Rows.Count;
            // The leading comma is added only when rows exist, so every serial, including the
            // first, sits between two commas. Two rows A and B give ",A,B,", and no rows give "".
            if(iCount>0)
                sDetail = ",";
            for (int i = 0; i < iCount; i++)
            {
                // Each serial is trimmed before it is appended, so padded values such as "A "
                // still give ",A,".
                sDetail += dt.Rows[i]["Serial"].ToString().Trim() + ",";
            }
            return sDetail;
        }
        /// <summary>
        /// 串码追踪
        /// </summary>
        /// <param name="STypeID_">交易类型</param>
        /// <param name="PTypeSerial">串号</param>
        /// <returns></returns>
        public List<SerialTrack> GetSerialTrackOnLine(string DbName, string EditionName, string STypeID_, string PTypeSerial)
        {
            BasePhoneInterface p = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<SerialTrack> sts = new List<SerialTrack>();
            // Cells that hold DBNull become empty strings through ToString, so a null field is
            // returned as "" rather than null.
            DataTable dt = JsonConvert.DeserializeObject<DataTable>(p.GetSerialTrackOnLine(DbName, STypeID_, PTypeSerial));
            // The row count is read once into ix before the loop starts, and one SerialTrack is
            // built for each row, in table order.
            for (int ix = dt.Rows.Count, i = 0; i < ix; i++)
            {
                sts.Add(new SerialTrack
                {
                    BillDate = dt.Rows[i]["BillDate"].ToString().Trim(),
                    BillName = dt.Rows[i]["BillName"].ToString().Trim(),
                    BFullName = dt.Rows[i]["BFullName"].ToString().Trim(),
                    KTypeId = dt.Rows[i]["KTypeId"].ToString().Trim(),
                    SFullName = dt.Rows[i]["SFullName"].ToString().Trim(),
                    PFullName = dt.Rows[i]["PFullName"].ToString().Trim()
                });
            }
            return sts;
        }
        /// <summary>
        /// 查询库存
        /// </summary>
        /// <param name="STypeID_"></param>
        /// <param name="KtypeId"></param>
        /// <param name="PtypeId"></param>
        /// <returns></returns>
        public List<SerialStock> GetSerialStock(string DbName, string EditionName, string STypeID_, string KtypeId, string PtypeId)
        {
            BasePhoneInterface p = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<SerialStock> sts = new List<SerialStock>();
            DataTable dt = JsonConvert.DeserializeObject<DataTable>(p.GetSerialStock(DbName, STypeID_, KtypeId, PtypeId));
            int ix = dt.Rows.Count;
            // If the result has no SSFullName column, an empty one is added so the row indexer
            // below does not throw. The new column's cells are DBNull, so SSFullName comes back as
            // "".
            if (!dt.Columns.Contains("SSFullName"))
            {
                dt.Columns.Add("SSFullName", typeof(string));
            }
            for (int i = 0; i < ix; i++)
            {
                sts.Add(new SerialStock
                {
                    Serial = dt.Rows[i]["Serial"].ToString().Trim(),
                    PUserCode = dt.Rows[i]["PUserCode"].ToString().Trim(),
                    PFullName = dt.Rows[i]["PFullName"].ToString().Trim(),
                    State = dt.Rows[i]["State"].ToString().Trim(),
                    SFullName = dt.Rows[i]["SFullName"].ToString().Trim(),
                    BFullName = dt.Rows[i]["BFullName"].ToString().Trim(),
                    InKtypeTime = dt.Rows[i]["InKtypeTime"].ToString().Trim(),
                    Comment = dt.Rows[i]["Comment"].ToString().Trim(),
                    SSFullName = dt.Rows[i]["SSFullName"].ToString().Trim()
                });
            }
            return sts;
        }

        /// <summary>
        /// Looks up serials through the interface's GetSerial, filtered by STypeID_, KtypeId and
        /// the given Serial, and returns one Serials object per row. An empty table gives an empty
        /// list.
        /// </summary>
        public List<Serials> GetSerial(string DbName, string EditionName, string STypeID_, string KtypeId, string Serial)
        {
            BasePhoneInterface p = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<Serials> sers = new List<Serials>();

            DataTable dt = JsonConvert.DeserializeObject<DataTable>(p.GetSerial(DbName, STypeID_, KtypeId, Serial));
            int iCount = dt.Rows.Count;
            for (int ix = iCount, i = 0; i < ix; i++)
            {
                // Column names here use the trailing underscore (KTypeID_, PTypeID_), so the
                // interface's result must use those exact names.
                sers.Add(new Serials
                {
                    KTypeID_ = dt.Rows[i]["KTypeID_"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    Serial = dt.Rows[i]["Serial"].ToString().Trim()
                });
            }
            return sers;
        }
    }
}
