/*
 * Builds a list of business bill report rows from a data source that depends on the edition.
 * GetList first resolves the bill type code. It then asks the interface object chosen by
 * EditionName for the report and passes that result through a bill-type name step, which returns a
 * DataTable. Next it makes sure a fixed set of optional string columns exists, and turns each
 * row's stored BillImage bytes into a text path kept in the PayATypeID_ column. Finally it copies
 * every row into a nested BusinessBillReport whose fields are all strings, keeping no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DBUtility.PhoneInterface;
using Model;
namespace BLL.Interface
{
    /// <summary>
    /// Has no fields, so an instance can be created for each request; GetList depends only on its
    /// arguments and the helpers it calls.
    /// </summary>
    public class GetBusinessBillReport
    {
        public GetBusinessBillReport() { }
        /// <summary>
        /// Returns one BusinessBillReport per table row, in table order, and an empty table gives
        /// an empty list. EditionName picks both the interface object and the image decoding
        /// branch. DbName, sortid, IsBusiness and BillNumberID are forwarded unchanged to that
        /// object's query.
        /// </summary>
        public List<BusinessBillReport> GetList(string EditionName, string sortid, string IsBusiness, string BillTypeID, string BillNumberID, string DbName)
        {
            BasePhoneInterface pif = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<BusinessBillReport> lists = new List<BusinessBillReport>();
            DataTable Atypeid = null;
            // Translates the caller's bill type into the code used by the selected edition.
            string AtypeID = DBUtility.Billtype.GetBillTypeid(BillTypeID, EditionName);
            //验证单据类型取值
            if (string.IsNullOrEmpty(AtypeID))
            {
                // When the lookup yields null or empty, the caller's value is used as it is, so a
                // code that is already translated passes straight through.
                AtypeID = BillTypeID;
            }
            // The query result goes through GetBillTypeName before use, and everything below works
            // only on the DataTable that this second call returns.
            Atypeid = DBUtility.Billtype.GetBillTypeName(EditionName, pif.GetBusinessBillReport(DbName, sortid, IsBusiness, AtypeID, BillNumberID));
            // Each optional column is added as a string column only when the table lacks it, so
            // the reads in the mapping cannot fail for these names. Existing rows get DBNull in an
            // added column, which Convert.ToString later turns into an empty string. Columns such
            // as BTypeName, BillCode, PayMoney, VipTypeId, AUID2_ and BillId are not added here
            // and must already be in the table, or the mapping throws outside the try block.
            if (Atypeid.Columns.Contains("BTypeID_") == false)
            {
                Atypeid.Columns.Add("BTypeID_", typeof(string));
            }
            if (Atypeid.Columns.Contains("ETypeID_") == false)
            {
                Atypeid.Columns.Add("ETypeID_", typeof(string));
            }
            if (Atypeid.Columns.Contains("KTypeID_") == false)
            {
                Atypeid.Columns.Add("KTypeID_", typeof(string));
            }
            if (Atypeid.Columns.Contains("AtypeID") == false)
            {
                Atypeid.Columns.Add("AtypeID", typeof(string));
            }
            if (Atypeid.Columns.Contains("AtypeName") == false)
            {
                Atypeid.Columns.Add("AtypeName", typeof(string));
            }
            if (Atypeid.Columns.Contains("AtypeUserCode") == false)
            {
                Atypeid.Columns.Add("AtypeUserCode", typeof(string));
            }
            if (Atypeid.Columns.Contains("AtypeTotal") == false)
            {
                Atypeid.Columns.Add("AtypeTotal", typeof(string));
            }
            if (Atypeid.Columns.Contains("KTypeID2_") == false)
            {
                Atypeid.Columns.Add("KTypeID2_", typeof(string));
            }
            if (Atypeid.Columns.Contains("KTypeName2") == false)
            {
                Atypeid.Columns.Add("KTypeName2", typeof(string));
            }

            if (Atypeid.Columns.Contains("DTypeID_") == false)
            {
                Atypeid.Columns.Add("DTypeID_", typeof(string));
            }

            if (Atypeid.Columns.Contains("CheckName") == false)
            {
                Atypeid.Columns.Add("CheckName", typeof(string));
            }
            if (Atypeid.Columns.Contains("CheckID") == false)
            {
                Atypeid.Columns.Add("CheckID", typeof(string));
            }
            if (Atypeid.Columns.Contains("Commnet") == false)
            {
                Atypeid.Columns.Add("Commnet", typeof(string));
            }
            if (Atypeid.Columns.Contains("BillID") == false)
            {
                Atypeid.Columns.Add("BillID", typeof(string));
            }
            if (Atypeid.Columns.Contains("STypeID") == false)
            {
                Atypeid.Columns.Add("STypeID", typeof(string));
            }
            if (Atypeid.Columns.Contains("STypeName") == false)
            {
                Atypeid.Columns.Add("STypeName", typeof(string));
            }
            if (Atypeid.Columns.Contains("ToDate") == false)
            {
                Atypeid.Columns.Add("ToDate", typeof(string));
            }
            if (Atypeid.Columns.Contains("PayMoneyAccount") == false)
            {
                Atypeid.Columns.Add("PayMoneyAccount", typeof(string));
            }
            // If the table already has BillImage, that column keeps its own type, which is why the
            // loop reads it as a byte array.
            if (Atypeid.Columns.Contains("BillImage") == false)
            {
                Atypeid.Columns.Add("BillImage", typeof(string));
            }
            if (Atypeid.Columns.Contains("PayATypeID_") == false)
            {
                // PayATypeID_ serves as the column that receives each row's decoded image path;
                // the mapping then copies it into the BillImage field.
                Atypeid.Columns.Add("PayATypeID_", typeof(string));
            }
            if (Atypeid.Columns.Contains("isUsed") == false)
            {
                Atypeid.Columns.Add("isUsed", typeof(string));
            }
            if (Atypeid.Columns.Contains("PreferenceMoney") == false)
            {
                Atypeid.Columns.Add("PreferenceMoney", typeof(string));
            }
            if (Atypeid.Columns.Contains("VipCardID") == false)
            {
                Atypeid.Columns.Add("VipCardID", typeof(string));
            }
            if (Atypeid.Columns.Contains("VipCardNO") == false)
            {
                Atypeid.Columns.Add("VipCardNO", typeof(string));
            }
            if (Atypeid.Columns.Contains("PassTotal") == false)
            {
                Atypeid.Columns.Add("PassTotal", typeof(string));
            }
            // The row count is read once; the loop only changes cell values and never adds or
            // removes rows.
            var Loop = Atypeid.Rows.Count;
            for (int i = 0; i < Loop; i++)
            {
                // A failure while decoding one row's image is swallowed. PayATypeID_ keeps
                // whatever value it already had (DBNull if the column was added), and the row is
                // still added to the list.
                try
                {
                    // For edition Y the stored bytes are compressed, so they are decompressed
                    // before UTF-8 decoding. A DBNull cell makes the cast throw, and control goes
                    // to the catch.
                    if (EditionName == "Y")
                    {
                        //易掌柜图片路径特殊处理
                        object scrBytes = Atypeid.Rows[i]["BillImage"];
                        Byte[] a = (byte[])scrBytes;
                        Byte[] Annex = DBUtility.CompressHelper.DecompressBytes(a);
                        // The decompressed bytes are read as UTF-8 text; for example, bytes 61 2F
                        // 62 give the path a/b.
                        string p = Encoding.UTF8.GetString(Annex);
                        Atypeid.Rows[i]["PayATypeID_"] = p;
                    }
                    else if (!string.IsNullOrEmpty(Atypeid.Rows[i]["BillType"].ToString()) && !string.IsNullOrEmpty(Atypeid.Rows[i]["BillImage"].ToString()))
                    {
                        // Other editions decode only when both BillType and BillImage print as
                        // non-empty text, and here the bytes are read as plain UTF-8 with no
                        // decompression.
                        object scrBytes = Atypeid.Rows[i]["BillImage"];
                        // If the cell holds something other than a byte array, the cast with as
                        // gives null and GetString throws, which the catch absorbs.
                        byte[] path = scrBytes as byte[];
                        string jdpath = Encoding.UTF8.GetString(path);
                        Atypeid.Rows[i]["PayATypeID_"] = jdpath;

                    }
                }
                catch { }
                // Each field is copied with Convert.ToString, so DBNull cells become empty strings
                // rather than null. Several fields come from columns with other names: BillImage
                // from PayATypeID_, both Preferential and PreferenceMoney from PayMoney, KTypeID2_
                // and KTypeName2 from VipTypeId and VipTypeName, CheckID from AUID2_, and BillID
                // from BillId.
                lists.Add(new BusinessBillReport()
                {
                    isUsed = Convert.ToString(Atypeid.Rows[i]["isUsed"]),
                    BTypeName = Convert.ToString(Atypeid.Rows[i]["BTypeName"]),
                    ETypeName = Convert.ToString(Atypeid.Rows[i]["ETypeName"]),
                    DTypeName = Convert.ToString(Atypeid.Rows[i]["DTypeName"]),
                    KTypeName = Convert.ToString(Atypeid.Rows[i]["KTypeName"]),
                    Commnet = Convert.ToString(Atypeid.Rows[i]["Commnet"]),
                    BillImage = Convert.ToString(Atypeid.Rows[i]["PayATypeID_"]),
                    Explain = Convert.ToString(Atypeid.Rows[i]["Explain"]),
                    BillCode = Convert.ToString(Atypeid.Rows[i]["BillCode"]),
                    BillDate = Convert.ToString(Atypeid.Rows[i]["BillDate"]),
                    SumQty = Convert.ToString(Atypeid.Rows[i]["SumQty"]),
                    SumTotal = Convert.ToString(Atypeid.Rows[i]["SumTotal"]),
                    ToDate = Convert.ToString(Atypeid.Rows[i]["ToDate"]),
                    FreeTotal = Convert.ToString(Atypeid.Rows[i]["FreeTotal"]),
                    BillTotal = Convert.ToString(Atypeid.Rows[i]["BillTotal"]),
                    ReTotal = Convert.ToString(Atypeid.Rows[i]["ReTotal"]),
                    BTypeID_ = Convert.ToString(Atypeid.Rows[i]["BTypeID_"]),
                    ETypeID_ = Convert.ToString(Atypeid.Rows[i]["ETypeID_"]),
                    KTypeID_ = Convert.ToString(Atypeid.Rows[i]["KTypeID_"]),
                    DTypeID_ = Convert.ToString(Atypeid.Rows[i]["DTypeID_"]),
                    AtypeUserCode = Convert.ToString(Atypeid.Rows[i]["AtypeUserCode"]),
                    AtypeName = Convert.ToString(Atypeid.Rows[i]["AtypeName"]),
                    AtypeTotal = Convert.ToString(Atypeid.Rows[i]["AtypeTotal"]),
                    Preferential = Convert.ToString(Atypeid.Rows[i]["PayMoney"]),
                    PreferenceMoney = Convert.ToString(Atypeid.Rows[i]["PayMoney"]),
                    KTypeID2_ = Convert.ToString(Atypeid.Rows[i]["VipTypeId"]),
                    KTypeName2 = Convert.ToString(Atypeid.Rows[i]["VipTypeName"]),
                    CheckName = Convert.ToString(Atypeid.Rows[i]["CheckName"]),
                    CheckID = Convert.ToString(Atypeid.Rows[i]["AUID2_"]),
                    BillType = Convert.ToString(Atypeid.Rows[i]["BillType"]),
                    BillID = Convert.ToString(Atypeid.Rows[i]["BillId"]),
                    PayMoneyAccount = Convert.ToString(Atypeid.Rows[i]["PayMoneyAccount"]),
                    STypeID = Convert.ToString(Atypeid.Rows[i]["STypeID"]),
                    STypeName = Convert.ToString(Atypeid.Rows[i]["STypeName"]),
                    VipCardID = Convert.ToString(Atypeid.Rows[i]["VipCardID"]),
                    VipCardNO = Convert.ToString(Atypeid.Rows[i]["VipCardNO"]),
                    PassTotal = Convert.ToString(Atypeid.Rows[i]["PassTotal"])
                });
            }
            // The list keeps table order, so any sorting the query applies carries through to the
            // caller.
            return lists;
        }

        /// <summary>
        /// Flat, all-string record with one instance per report row. Numbers and dates keep the
        /// text form that Convert.ToString produced from the table cells.
        /// </summary>
        public class BusinessBillReport
        {
            public string BTypeName { get; set; }
            public string ETypeName { get; set; }
            public string DTypeName { get; set; }
            public string KTypeName { get; set; }
            public string Commnet { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string Explain { get; set; }
            public string BillCode { get; set; }
            public string BillDate { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public string PayMoneyAccount { get; set; }
            public string FreeTotal { get; set; }
            public string BillTotal { get; set; }
            public string ReTotal { get; set; }
            public string BTypeID_ { get; set; }
            public string ETypeID_ { get; set; }
            public string KTypeID_ { get; set; }
            public string DTypeID_ { get; set; }
            public string AtypeID { get; set; }
            public string AtypeUserCode { get; set; }
            public string AtypeName { get; set; }
            public string AtypeTotal { get; set; }
            public string Preferential { get; set; }
            public string KTypeID2_ { get; set; }
            public string KTypeName2 { get; set; }
            public string CheckName { get; set; }
            public string CheckID { get; set; }
            public string BillType { get; set; }
            public string BillID { get; set; }
            public string STypeID { get; set; }
            public string STypeName { get; set; }
            public string ToDate { get; set; }
            /// <summary>
            /// Holds the decoded image path text taken from PayATypeID_, not the raw bytes of the
            /// table's BillImage column.
            /// </summary>
            public string BillImage { get; set; }
            public string PayATypeID_ { get; set; }
            public string isUsed { get; set; }
            public string PreferenceMoney { get; set; }
            public string VipCardID { get; set; }
            public string VipCardNO { get; set; }
            public string PassTotal { get; set; }
        }
    }
}
