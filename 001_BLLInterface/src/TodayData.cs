/*
 * Builds today's trading summary. TodayyData picks a phone interface by edition name and asks it
 * for a DataTable of totals for the given type and date range. It makes sure certain columns
 * exist, then turns each row into a TodayDatas whose amounts are strings with two decimals made by
 * ToDecimal. GetListFZ serializes that list to JSON with Newtonsoft.Json; its Type and LoginID
 * arguments are not passed on. TodayDatafz and ATypeList are nested record types declared
 * alongside.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using System.Linq;


namespace BLL.Interface
{
    public partial class TodayData
    {
        /// <summary>服装今日在线报表: today's report as JSON</summary>
        public string GetListFZ(string DbName, string EditionName, string STypeID_, string BeginDate, string EndDate, string Type, string LoginID) { return Newtonsoft.Json.JsonConvert.SerializeObject(TodayyData(DbName, EditionName, STypeID_, BeginDate, EndDate)); }
        /// <summary>The amount with two decimals, 0.00 when the text holds none</summary>
        public string ToDecimal(string value) { decimal d; return (decimal.TryParse(value, out d) ? d : 0).ToString("0.00"); }
        /// <summary>The report table as the edition returned it</summary>
        public DataTable TrialnationalVersion(DataTable dt) { return dt; }
        /// <summary>
        /// 描述：今日数据
        /// </summary>
        public List<TodayDatas> TodayyData(string DbName, string editionname, string stypeid, string StartTime, string EndTime)
        {
            // The list starts empty, so a table with no rows gives an empty list, which GetListFZ
            // serializes as "[]".
            List<TodayDatas> result = new List<TodayDatas>();
            ////版本控制+++++++++++++++++++++++++++
            BasePhoneInterface _StatisticalReport = PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            ////版本控制+++++++++++++++++++++++++++
            DataTable dt = new DataTable();
            // The edition's TodayDataa result goes through TrialnationalVersion, which returns it
            // unchanged, and replaces the empty table created above.
            dt = TrialnationalVersion(_StatisticalReport.TodayDataa(DbName, stypeid, StartTime, EndTime));

            // Each column is added only when it is missing, so existing data is kept. An added
            // column holds DBNull in every row; its ToString is empty, so ToDecimal gives "0.00"
            // for it. Of the six columns added here, only BuyTotal is read by the loop below.
            if (!dt.Columns.Contains("PaiHangDate"))
            {
                DataColumn dcs = dt.Columns.Add("PaiHangDate");
                // Add without a type already makes a string column, so this line leaves the column
                // type as string.
                dcs.DataType = typeof(string);
            }
            if (!dt.Columns.Contains("PaiHangTelephone"))
            {
                DataColumn dcs = dt.Columns.Add("PaiHangTelephone");
                dcs.DataType = typeof(string);
            }
            if (!dt.Columns.Contains("YesterDay"))
            {
                // The typed Add overload does in one call what the two lines above do for
                // PaiHangDate and PaiHangTelephone.
                dt.Columns.Add("YesterDay", typeof(string));
            }
            if (!dt.Columns.Contains("Month"))
            {
                dt.Columns.Add("Month", typeof(string));
            }
            if (!dt.Columns.Contains("BuyTotal"))
            {
                // Adding BuyTotal when it is missing lets the loop read it without error. The
                // other ten columns the loop reads are not added, so they must come back in the
                // table, as indexing a missing column throws.
                dt.Columns.Add("BuyTotal", typeof(string));
            }
            if (!dt.Columns.Contains("LeiJi"))
            {
                dt.Columns.Add("LeiJi", typeof(string));
            }



            // The row count is read once; the loop only reads rows and never adds any, so the
            // count stays valid.
            int s = dt.Rows.Count;
            for (int i = 0; i < s; i = i + 1)
            {
                // Each row becomes one TodayDatas, in table order. ToDecimal parses with
                // decimal.TryParse and formats with "0.00". For example, "12.5" gives "12.50",
                // "3.456" gives "3.46", and "" or "abc" gives "0.00".
                result.Add(new TodayDatas
                {
                    //销总金额
                    SaleTotal = ToDecimal(dt.Rows[i]["SaleTotal"].ToString()),
                    //销售数量
                    SaleQty = ToDecimal(dt.Rows[i]["SaleQty"].ToString()),

                    BuyQty = ToDecimal(dt.Rows[i]["BuyQty"].ToString()),

                    BuyTotal = ToDecimal(dt.Rows[i]["BuyTotal"].ToString()),

                    SaleBackQty = ToDecimal(dt.Rows[i]["SaleBackQty"].ToString()),

                    SaleBackTotal = ToDecimal(dt.Rows[i]["SaleBackTotal"].ToString()),

                    BuyBackQty = ToDecimal(dt.Rows[i]["BuyBackQty"].ToString()),

                    BuyBackTotal = ToDecimal(dt.Rows[i]["BuyBackTotal"].ToString()),

                    Paymoney = ToDecimal(dt.Rows[i]["Paymoney"].ToString()),

                    FeiyongTotal = ToDecimal(dt.Rows[i]["FeiyongTotal"].ToString()),

                    CollectTotal = ToDecimal(dt.Rows[i]["CollectTotal"].ToString())
                });
            }

            // The caller gets one entry per returned row, with every amount already formatted as
            // text.
            return result;
        }

        /// <summary>
        /// Each property holds a preformatted string rather than a number, so the JSON carries
        /// values such as "12.50" as strings.
        /// </summary>
        public class TodayDatas
        {
            /// <summary>
            /// 销售数量
            /// </summary>
            public string SaleQty { get; set; }

            /// <summary>
            /// 销售金额
            /// </summary>
            public string SaleTotal { get; set; }
            /// <summary>
            /// 采购数量
            /// </summary>
            public string BuyQty { get; set; }
            /// <summary>
            /// 采购金额
            /// </summary>
            public string BuyTotal { get; set; }
            /// <summary>
            /// 销售退货数量
            /// </summary>
            public string SaleBackQty { get; set; }
            /// <summary>
            /// 销售退货金额
            /// </summary>
            public string SaleBackTotal { get; set; }

            /// <summary>
            /// 收款
            /// </summary>
            public string Paymoney { get; set; }
            /// <summary>
            /// 实收
            /// </summary>
            public string CollectTotal { get; set; }
            /// <summary>
            /// 采购退货数量
            /// </summary>
            public string BuyBackQty { get; set; }
            /// <summary>
            /// 采购退货金额
            /// </summary>
            public string BuyBackTotal { get; set; }

            /// <summary>
            /// 费用
            /// </summary>
            public string FeiyongTotal { get; set; }

        }
        /// <summary>
        /// Holds one store's figures for a date, plus its expense groups. Unlike TodayDatas,
        /// SumTotal here is a double, and ATypeList carries a total per group.
        /// </summary>
        public class TodayDatafz
        {
            /// <summary>
            /// 日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// KtypeID is the identifier that goes with the store name in KtypeName.
            /// </summary>
            public string KtypeID { get; set; }

            /// <summary>
            /// 门店
            /// </summary>
            public string KtypeName { get; set; }
            /// <summary>
            /// 实收
            /// </summary>
            public string TrueTotal { get; set; }
            /// <summary>
            /// 销售数量
            /// </summary>
            public string SaleQty { get; set; }
            /// <summary>
            /// 销售金额
            /// </summary>
            public string SaleTotal { get; set; }
            /// <summary>
            /// 采购数量
            /// </summary>
            public string BuyQty { get; set; }
            /// <summary>
            /// 采购金额
            /// </summary>
            public string BuyTotal { get; set; }
            /// <summary>
            /// 销售退货数量
            /// </summary>
            public string SaleBackQty { get; set; }
            /// <summary>
            /// 销售退货金额
            /// </summary>
            public string SaleBackTotal { get; set; }

            /// <summary>
            /// 采购退货数量
            /// </summary>
            public string BuyBackQty { get; set; }
            /// <summary>
            /// 采购退货金额
            /// </summary>
            public string BuyBackTotal { get; set; }

            /// <summary>
            /// 费用分组
            /// </summary>
            public string ATypeIds { get; set; }
            /// <summary>
            /// 费用分组
            /// </summary>
            public string ATypeNames { get; set; }
            /// <summary>
            /// 费用 各分组合计
            /// </summary>
            public double SumTotal { get; set; }
            /// <summary>
            /// Each entry is one expense group with its own id, name and total. The property has
            /// the same name as its element type.
            /// </summary>
            public List<ATypeList> ATypeList { get; set; }
        }

        /// <summary>
        /// A single expense group entry, despite the plural-sounding name.
        /// </summary>
        public class ATypeList
        {
            public string ATypeID_ { get; set; }
            public string ATypeName { get; set; }
            /// <summary>
            /// Total is a double, the same type as TodayDatafz.SumTotal.
            /// </summary>
            public double Total { get; set; }
        }
    }
}
