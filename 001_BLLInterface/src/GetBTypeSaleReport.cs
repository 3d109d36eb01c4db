/*
 * Builds one page of a customer or supplier sales summary for the phone side, along with totals
 * for the whole report. GetList picks a backend object by edition name and has it return the
 * report rows as a DataTable. It then adds any optional columns that are missing and sums
 * quantity, amount, local-currency amount and profit over every row. Finally it copies a 15-row
 * page, chosen by CountNub, into BTypeSaleReport objects that all carry the same totals as
 * strings. The class holds no fields, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
namespace BLL.Interface
{
    public class GetBTypeSaleReport
    {
        public GetBTypeSaleReport()
        {}
        /// <summary>
        /// 獲取銷售進貨客戶供應商統計列表
        /// </summary>
        public List<BTypeSaleReport> GetList(string EditionName, string sortid, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string CountNub, string UserId, string PNum, string BNum, string DTypeID_, string ENum, string DbName, int NotZero, int ClassLinear)
        {
            // The object returned for EditionName does the database work; everything after this
            // line only reshapes its DataTable.
            DBUtility.PhoneInterface.BasePhoneInterface OB = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<BTypeSaleReport> tmpList = new List<BTypeSaleReport>();
            // The table must contain BTypeID_, ParID_, Sonnum, BTypeCode, BTypeName, Unit, Qty,
            // Price and Total, because the loops below read them by name and a missing one throws.
            DataTable dt = OB.GetBTypeSaleReport(DbName, sortid, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, j, UserId, "10", "10", DTypeID_, "10", NotZero, ClassLinear);

            // 記錄數
            int num = dt.Rows.Count;
            // Any column the query did not return is added empty, so reading it later gives ""
            // instead of throwing. The sum loop then skips those blanks. MTotal, MlRate, HK and
            // Counts are read below, so these additions matter for them.
            if (dt.Columns.Contains("HK") == false)
            {
                dt.Columns.Add("HK", typeof(string));
            }
            if (dt.Columns.Contains("Counts") == false)
            {
                dt.Columns.Add("Counts", typeof(string));
            }
            if (dt.Columns.Contains("PStandard") == false)
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (dt.Columns.Contains("PType") == false)
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (dt.Columns.Contains("MTotal") == false)
            {
                dt.Columns.Add("MTotal", typeof(string));
            }
            if (dt.Columns.Contains("MlRate") == false)
            {
                dt.Columns.Add("MlRate", typeof(string));
            }
            if (dt.Columns.Contains("PGrade") == false)
            {
                dt.Columns.Add("PGrade", typeof(string));
            }
            if (dt.Columns.Contains("BatchNum") == false)
            {
                dt.Columns.Add("BatchNum", typeof(string));
            }
            if (dt.Columns.Contains("PTypeName") == false)
            {
                dt.Columns.Add("PTypeName", typeof(string));
            }
            if (dt.Columns.Contains("PlaceName") == false)
            {
                dt.Columns.Add("PlaceName", typeof(string));
            }
            // CountNub is the 1-based page number; a non-numeric value makes Convert.ToInt32
            // throw.
            int counts = Convert.ToInt32(CountNub);
            int j1;
            int j2;
            //總頁數
            if (counts == 0)
            {
                // Page 0 is treated the same as page 1.
                j1 = 1;
                j2 = 15;
            }
            else
            {
                // j1 and j2 are 1-based inclusive row bounds, 15 rows per page. For example,
                // CountNub "3" gives rows 31 to 45, which are indexes 30 to 44.
                j1 = (15 * (counts - 1)) + 1;
                j2 = (15 * counts);
            }
            // A page that starts past the last row yields an empty list, which also covers an
            // empty table (num 0, j1 1).
            if (j1 > num)
            {
                return tmpList;
            }
            else
            {
                if (j2 > num)
                {
                    // The last page is cut short. With 40 rows, page 3 becomes rows 31 to 40, so
                    // 10 items are returned.
                    j2 = num;
                }
                // These totals cover the whole table, not just the current page, so every page
                // reports the same sums.
                double SumQty = 0;  //數量合計
                double SumTotal = 0; //金額合計
                double SumMTotal = 0;  //本幣金額合計
                double SumMlRate = 0; //本幣利潤合計

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (string.IsNullOrEmpty(dt.Rows[i]["Qty"].ToString().Trim()) == false)
                    {
                        //數量合計
                        SumQty = SumQty + Convert.ToDouble(dt.Rows[i]["Qty"].ToString().Trim());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[i]["Total"].ToString().Trim()) == false)
                    {
                        //金額合計
                        SumTotal = SumTotal + Convert.ToDouble(dt.Rows[i]["Total"].ToString().Trim());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[i]["MTotal"].ToString().Trim()) == false)
                    {
                        //本幣金額合計
                        SumMTotal = SumMTotal + Convert.ToDouble(dt.Rows[i]["MTotal"].ToString().Trim());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[i]["MlRate"].ToString().Trim()) == false)
                    {
                        //本幣利潤合計
                        SumMlRate = SumMlRate + Convert.ToDouble(dt.Rows[i]["MlRate"].ToString().Trim());
                    }
                }

                // The loop converts the 1-based bounds to 0-based indexes: rows j1 - 1 up to but
                // not including j2.
                for (int i = j1 - 1; i < j2; i++)
                {
                    // Column ParID_ maps to ParentId and column HK maps to HkCode. PStandard and
                    // PType are not filled from the row here. All values are trimmed strings, and
                    // the sums are formatted with the current culture.
                    tmpList.Add(new BTypeSaleReport
                    {
                        BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                        ParentId = dt.Rows[i]["ParID_"].ToString().Trim(),
                        Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                        BTypeCode = dt.Rows[i]["BTypeCode"].ToString().Trim(),
                        BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                        Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                        Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                        Price = dt.Rows[i]["Price"].ToString().Trim(),
                        Total = dt.Rows[i]["Total"].ToString().Trim(),
                        MTotal = dt.Rows[i]["MTotal"].ToString().Trim(),
                        HkCode = dt.Rows[i]["HK"].ToString().Trim(),
                        Counts = dt.Rows[i]["Counts"].ToString().Trim(),
                        MlRate = dt.Rows[i]["MlRate"].ToString().Trim(),
                        SumQty = SumQty.ToString(),
                        SumTotal = SumTotal.ToString(),
                        SumMTotal = SumMTotal.ToString(),
                        SumMlRate = SumMlRate.ToString()
                    });
                }
                // The list holds at most 15 items, in the order the query returned the rows.
                return tmpList;
            }
        }
        /// <summary>
        /// 手機端-銷售明細表，客戶或供應商統計 明細及數量和金額合記
        /// </summary>
        public class BTypeSaleReport
        {
            /// <summary>
            /// 客戶或供應商編號
            /// </summary>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// 上級編號
            /// </summary>
            public string ParentId { get; set; }
            /// <summary>
            /// 下級編號
            /// </summary>
            public string Sonnum { get; set; }
            /// <summary>
            /// 客戶或供應商編碼
            /// </summary>
            public string BTypeCode { get; set; }
            /// <summary>
            /// 客戶或供應商名稱
            /// </summary>
            public string BTypeName { get; set; }
            /// <summary>
            /// 單位
            /// </summary>
            public string Unit { get; set; }
            /// <summary>
            /// 數量
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 單價
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 金額
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 本幣金額
            /// </summary>
            public string MTotal { get; set; }
            /// <summary>
            /// 規格型號
            /// </summary>
            public string PStandard { get; set; }
            /// <summary>
            /// 商品類型
            /// </summary>
            public string PType { get; set; }
            /// <summary>
            /// 行卡
            /// </summary>
            public string HkCode { get; set; }
            /// <summary>
            /// 箱數
            /// </summary>
            public string Counts { get; set; }
            /// <summary>
            /// 利潤
            /// </summary>
            public string MlRate { get; set; }
            /// <summary>
            /// 數量合計
            /// </summary>
            public string SumQty { get; set; }
            /// <summary>
            /// 金額合計
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 本幣金額合計
            /// </summary>
            public string SumMTotal { get; set; }
            /// <summary>
            /// 本幣利潤合計
            /// </summary>
            public string SumMlRate { get; set; }
        }
    }
}
