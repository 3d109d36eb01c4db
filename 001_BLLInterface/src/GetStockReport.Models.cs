/*
 * Declares flat report row types nested in the partial GetStockReport class, plus GetBillTypeName,
 * which labels bill rows in a DataTable. The row types hold only auto-properties, nearly all
 * strings, so any quantity or amount they carry must be parsed before arithmetic. GetBillTypeName
 * takes an edition name and a table, adds a BillTypeName column, then for each row uses the
 * edition name to pick a group of bill codes and writes the label for that row's BillType code. It
 * changes and returns the same table. The table must not already have a BillTypeName column, and
 * must have a BillType column, plus BForbidden or RedWord wherever the chosen group tests them.
 */
using System;
using System.Web;
using Model;
using System.Data;
using Newtonsoft.Json;

namespace BLL.Interface
{
	public partial class GetStockReport : BaseInterfaceBLL
	{
        #region   往来报表
        /// <summary>
        /// Row for the totals report under this region: the key fields BTypeID_, ParID_ and Sonnum,
        /// then four total values and four matching Sum-prefixed values, all held as strings.
        /// </summary>
        public class BTypeAPTotalReport
        {
            public string BTypeID_ { get; set; }
            public string ParID_ { get; set; }
            /// <summary>
            /// Sonnum is a string here, while StockReport and GetXNStockReportt declare it as int,
            /// so copying between these types needs a conversion.
            /// </summary>
            public string Sonnum { get; set; }
            public string BTypeName { get; set; }
            /// <summary>
            /// The four amounts are plain strings and nothing here checks them, so code that adds
            /// them up has to parse them and handle empty or non-numeric text itself.
            /// </summary>
            public string ARTotal { get; set; }
            public string APTotal { get; set; }
            public string YPTotal { get; set; }
            public string YRTotal { get; set; }
            /// <summary>
            /// Each Sum-prefixed property sits beside its plain counterpart on the same row object;
            /// nothing in the class ties their values together.
            /// </summary>
            public string SumARTotal { get; set; }
            public string SumAPTotal { get; set; }
            public string SumYPTotal { get; set; }
            public string SumYRTotal { get; set; }
        }
        #endregion

        #region   往来对帐明细表
        /// <summary>
        /// Row for the detail report named in the region header. It carries the bill's identity
        /// (BillNumberId, BillCode, BillDate) together with BillType and RedWord, the same names as
        /// the columns GetBillTypeName reads when it labels bills.
        /// </summary>
        public class BTypeDetailReport
        {
            public string BillNumberId { get; set; }
            public string BillDate { get; set; }
            public string STypeID { get; set; }
            public string UserCode { get; set; }
            public string FullName { get; set; }
            public string BillCode { get; set; }
            /// <summary>
            /// BillType is a string, and == on strings compares ordinally and case-sensitively,
            /// which the code mapping in GetBillTypeName depends on.
            /// </summary>
            public string BillType { get; set; }
            public string BillName { get; set; }
            public string Comment { get; set; }
            public string BtypeId { get; set; }
            public string Addtotal { get; set; }
            public string Naddtotal { get; set; }
            public string Rectotal { get; set; }
            public string Nystotal { get; set; }
            public string BeforeData { get; set; }
            public string Rate { get; set; }
            /// <summary>
            /// RedWord is kept as a string; GetBillTypeName treats exactly "0" as one state and
            /// every other value, including an empty string, as the other.
            /// </summary>
            public string RedWord { get; set; }
            public string Cfullname { get; set; }
            /// <summary>
            /// YPTotal and YRTotal share their names with properties of BTypeAPTotalReport, but the
            /// two classes don't inherit from each other, so values have to be copied property by
            /// property.
            /// </summary>
            public string YPTotal { get; set; }
            public string YRTotal { get; set; }
        }
        #endregion

        #region   获取库存结余表的域类别
        /// <summary>
        /// Five headline figures for the region named above, each a string with no numeric type
        /// checking.
        /// </summary>
        public class GetStockARTotalReports
        {
            public string Qty { get; set; }
            public string Total { get; set; }
            public string AccountTotal { get; set; }
            public string ARTotal { get; set; }
            public string APTotal { get; set; }
        }
        #endregion

        #region 订货销售统计报表
        /// <summary>
        /// Sales summary figures; SaleCount is a string like the money fields, so it can't be
        /// incremented or compared numerically without parsing first.
        /// </summary>
        public class GetSaleTotalReports
        {
            public string SaleCount { get; set; }
            public string SaleQty { get; set; }
            public string SaleTotal { get; set; }
            public string CollectionTotal { get; set; }
            public string PayTotal { get; set; }
            public string SaleProfit { get; set; }
        }
        #endregion

        #region   库存综合分析表
        /// <summary>
        /// Row for the combined stock analysis report: each row carries both a PTypeID_ and a
        /// KTypeID_ with their names, plus ColorID and SizeId keys with their names.
        /// </summary>
        public class StockAreaReport
        {
            public string PTypeID_ { get; set; }
            public string PTypeName { get; set; }
            public string KTypeID_ { get; set; }
            public string KTypeName { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// Qty, Price and Total are independent strings; the class does not derive Total from
            /// Qty times Price, so whatever fills the row decides whether they agree.
            /// </summary>
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string ParID_ { get; set; }
            /// <summary>
            /// String here, unlike the int Sonnum on StockReport, so mapping one to the other needs
            /// a conversion.
            /// </summary>
            public string Sonnum { get; set; }
            public string BarCode { get; set; }
            public string ColorID { get; set; }
            public string ColorName { get; set; }
            public string SizeId { get; set; }
            public string SizeName { get; set; }
            public string AveTotal { get; set; }
            /// <summary>
            /// AveTotal, RetailPrice and Price are three separate price-like strings; none is
            /// computed from another in this class.
            /// </summary>
            public string RetailPrice { get; set; }
            /// <summary>
            /// SumQty and SumTotal are set per row like every other property; the class keeps no
            /// running sum.
            /// </summary>
            public string SumQty { get; set; }
            public string SumTotal { get; set; }

        }

        #endregion
        #region   库存余额表 
        /// <summary>
        /// Row for the stock balance report. Its Sonnum is an int, so a new object starts with 0
        /// there rather than null, unlike the string Sonnum on the area and totals rows.
        /// </summary>
        public class StockReport
        {
            public string UserCode { get; set; }
            public string PTypeID_ { get; set; }
            public string ParID_ { get; set; }
            /// <summary>
            ///子商品 
            /// </summary>
            public int Sonnum { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string PTypeName { get; set; }
            /// <summary>
            /// BarCode appears here but not on GetXNStockReportt, which otherwise repeats this
            /// shape.
            /// </summary>
            public string BarCode { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// Qty and sUnitQty are separate strings, with Unit and Unit1 beside them; no
            /// conversion between the two quantities happens in this class.
            /// </summary>
            public string Qty { get; set; }
            public string Unit1 { get; set; }
            public string sUnitQty { get; set; }
            public string Price { get; set; }
            /// <summary>
            /// AveTotal and RetailPrice are the other two members GetXNStockReportt leaves out.
            /// </summary>
            public string AveTotal { get; set; }
            public string RetailPrice { get; set; }
            public string Total { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }

        }
        #endregion

        #region   库存明细表
        /// <summary>
        /// Row for the stock detail report; Rqty and Cqty are two separate quantity strings rather
        /// than one signed value, with bill identity fields alongside.
        /// </summary>
        public class StockDetailReport
        {
            public string BillNumberId { get; set; }
            public string BillDate { get; set; }
            /// <summary>
            /// Carries both BillTypeID and BillType; GetBillTypeName keys its lookup only on a
            /// column named BillType.
            /// </summary>
            public string BillTypeID { get; set; }
            public string BillType { get; set; }
            public string BillName { get; set; }
            public string Rqty { get; set; }
            public string Cqty { get; set; }
            public string CostPrice { get; set; }
            public string BillCode { get; set; }
            public string Comment { get; set; }
            /// <summary>
            /// Ptypeid, Pfullname, Stypeid and Sfullname are cased differently from PTypeID_ and
            /// FullName on the other rows, so name-based mapping has to match each spelling
            /// exactly.
            /// </summary>
            public string Ptypeid { get; set; }
            public string PuserCode { get; set; }
            public string Pfullname { get; set; }
            public string Stypeid { get; set; }
            public string Susercode { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string Sfullname { get; set; }
            public string BeforeData { get; set; }

        }
        #endregion

        #region   库存货位统计
        /// <summary>
        /// Row pairing a CargoID and CargoName with a product's code, name, Standard, Type, Area,
        /// PerMitNo and Vendor, plus string quantities.
        /// </summary>
        public class GetStockCargo
        {
            public string CargoID { get; set; }
            public string CargoName { get; set; }
            public string PTypeID_ { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string Standard { get; set; }
            public string Type { get; set; }
            public string Area { get; set; }
            public string PerMitNo { get; set; }
            public string Vendor { get; set; }
            public string Qty { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// UQty sits beside Qty and Unit as another string quantity; nothing here relates the
            /// two.
            /// </summary>
            public string UQty { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }

        }
        #endregion

        #region   [销售客户营业额排行]专用的库存余额表 GetXNStockReport
        /// <summary>
        /// Same shape as StockReport without BarCode, AveTotal and RetailPrice; Sonnum is again an
        /// int.
        /// </summary>
        public class GetXNStockReportt
        {
            public string UserCode { get; set; }
            public string PTypeID_ { get; set; }
            public string ParID_ { get; set; }
            /// <summary>
            ///子商品 
            /// </summary>
            public int Sonnum { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string PTypeName { get; set; }
            public string Unit { get; set; }
            public string Qty { get; set; }
            public string Unit1 { get; set; }
            public string sUnitQty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
        }
        #endregion


        #region   [销售客户营业额排行]专用的库存综合分析表 GetXNStockAreaReport
        public partial class GetXNStockAreaReportt
        {
            /// <summary>
            /// Declares only identity and description columns, and each one also appears on
            /// StockAreaReport with the same name and type, so values copy across directly.
            /// </summary>
            public string PTypeID_ { get; set; }
            public string PTypeName { get; set; }
            public string KTypeID_ { get; set; }
            public string KTypeName { get; set; }
            public string Unit { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
        }

        #endregion

        /// <summary>
        /// Adds BillTypeName to dt and fills it row by row with a label chosen by EditionName and
        /// the row's BillType code, then returns the same table. One code can give different labels
        /// under different editions: DQ gives 红字采购结算单 under 采购预付 but 红字其他付款单 under 应付款. A row whose
        /// code isn't listed for the edition keeps a DBNull label. So does every row when
        /// EditionName is null or unlisted.
        /// </summary>
        public DataTable GetBillTypeName(string EditionName, DataTable dt)
        {
            // Columns.Add throws DuplicateNameException when dt already has a BillTypeName column,
            // so the method runs only once per table. A null dt fails here before any row is
            // touched. New cells start as DBNull.
            dt.Columns.Add("BillTypeName", typeof(string));
            // The loop only writes cells and never adds or removes rows, so the enumeration of
            // dt.Rows stays valid. An empty table just gains the empty column.
            foreach (DataRow item in dt.Rows)
            {
                // EditionName is the same for every row, so each row enters the same case; a null
                // EditionName matches no case label and falls to default.
                switch (EditionName)
                {
                    // Three edition names share this purchase branch. Because && short-circuits,
                    // BForbidden and RedWord are read only for AI and AR rows. A table lacking
                    // those columns therefore throws ArgumentException only once such a row is
                    // reached. For example, a table of only AO rows labels every row 采购订单 without
                    // touching either column.
                    case "进货订单":
                    case "采购订单":
                    case "采购进货":
                        // Convert.ToString turns DBNull into an empty string, and only the exact
                        // text "0" counts as not forbidden. BForbidden 0 gives 采购进货, while 1 or a
                        // DBNull cell gives 删除的采购进货. A decimal 0.00 would read as "0.00" and also
                        // take the second label.
                        if (Convert.ToString(item["BillType"]) == "AI" && Convert.ToString(item["BForbidden"]) == "0")
                        {
                            item["BillTypeName"] = "采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AI" && Convert.ToString(item["BForbidden"]) != "0")
                        {
                            item["BillTypeName"] = "删除的采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AR" && Convert.ToString(item["RedWord"]) != "0")
                        {
                            item["BillTypeName"] = "红字采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AR" && Convert.ToString(item["RedWord"]) == "0")
                        {
                            item["BillTypeName"] = "删除的红字采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AO")
                        {
                            item["BillTypeName"] = "采购订单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AV")
                        {
                            item["BillTypeName"] = "红字采购订单";
                        }
                        // Each case ends in break because C# does not allow falling through into
                        // the next case body.
                        break;
                    // The sales branch mirrors the purchase branch, with BA and BR in place of AI
                    // and AR and BK and BT for orders. It reads BForbidden and RedWord by the same
                    // "0" rules.
                    case "销售出货":
                    case "销售订单":
                        if (Convert.ToString(item["BillType"]) == "BA" && Convert.ToString(item["BForbidden"]) == "0")
                        {
                            item["BillTypeName"] = "销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BA" && Convert.ToString(item["BForbidden"]) != "0")
                        {
                            item["BillTypeName"] = "删除的销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BR" && Convert.ToString(item["RedWord"]) != "0")
                        {
                            item["BillTypeName"] = "红字销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BR" && Convert.ToString(item["RedWord"]) == "0")
                        {
                            item["BillTypeName"] = "删除的红字销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BK")
                        {
                            item["BillTypeName"] = "销售订单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BT")
                        {
                            item["BillTypeName"] = "红字销售订单";
                        }
                        break;
                    // DQ here means 红字采购结算单; the 应付款 branch maps the same DQ code to a different
                    // label, so the edition name decides which meaning applies.
                    case "采购预付款":
                    case "采购预付":
                        if (Convert.ToString(item["BillType"]) == "AD")
                        {
                            item["BillTypeName"] = "采购预付款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DF")
                        {
                            item["BillTypeName"] = "采购结算单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DQ")
                        {
                            item["BillTypeName"] = "红字采购结算单";
                        }
                        break;
                    // Covers DD and DH to DM. The 要账表 branch below repeats these codes with the
                    // same labels, except DD, which there reads 期初应收帐款.
                    case "应收款":
                        if (Convert.ToString(item["BillType"]) == "DD")
                        {

                            item["BillTypeName"] = "期初商品应收帐款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DH")
                        {
                            item["BillTypeName"] = "销售收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DI")
                        {
                            item["BillTypeName"] = "核销收款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DJ")
                        {
                            item["BillTypeName"] = "红字销售收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DK")
                        {
                            item["BillTypeName"] = "红字核销收款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DL")
                        {
                            item["BillTypeName"] = "其它收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DM")
                        {
                            item["BillTypeName"] = "红字其它收款单";
                        }
                        break;
                    case "应付款":
                    case "期初余额":
                        // DA and DB both get one label here, whereas the 要账表 branch gives them
                        // separate labels.
                        if (Convert.ToString(item["BillType"]) == "DA" || Convert.ToString(item["BillType"]) == "DB")
                        {

                            item["BillTypeName"] = "期初商品应付帐款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DE")
                        {
                            item["BillTypeName"] = "采购付款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DG")
                        {
                            item["BillTypeName"] = "核销付款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DN")
                        {
                            item["BillTypeName"] = "红字采购付款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DO")
                        {
                            item["BillTypeName"] = "红字核销付款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DP")
                        {
                            item["BillTypeName"] = "其它付款单";

                        }
                        else if (Convert.ToString(item["BillType"]) == "DQ")
                        {
                            item["BillTypeName"] = "红字其他付款单";
                        }
                        break;
                    // Only BD, BE and BF are recognised; any other code leaves the cell DBNull.
                    case "预收款":
                        if (Convert.ToString(item["BillType"]) == "BD")
                        {
                            item["BillTypeName"] = "销售预收款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BE")
                        {
                            item["BillTypeName"] = "销售结算单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BF")
                        {
                            item["BillTypeName"] = "红字销售结算单";
                        }
                        break;
                    // Uses the same BA and BR tests as the sales branch and adds HA/HB and BG/BH,
                    // so a table for this edition needs BForbidden and RedWord whenever it holds
                    // BA or BR rows.
                    case "销售单":
                        if (Convert.ToString(item["BillType"]) == "BA" && Convert.ToString(item["BForbidden"]) == "0")
                        {
                            item["BillTypeName"] = "销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BA" && Convert.ToString(item["BForbidden"]) != "0")
                        {
                            item["BillTypeName"] = "删除的销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BR" && Convert.ToString(item["RedWord"]) != "0")
                        {
                            item["BillTypeName"] = "红字销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BR" && Convert.ToString(item["RedWord"]) == "0")
                        {
                            item["BillTypeName"] = "删除的红字销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HA")
                        {
                            item["BillTypeName"] = "销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HB")
                        {
                            item["BillTypeName"] = "红字销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BG")
                        {
                            item["BillTypeName"] = "零售单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BH")
                        {
                            item["BillTypeName"] = "红字零售单";
                        }
                        break;
                    // Uses the same AI and AR flag tests as the purchase branch and adds CA/CB and
                    // CH/CI, which are labelled from BillType alone.
                    case "采购单":
                        if (Convert.ToString(item["BillType"]) == "AI" && Convert.ToString(item["BForbidden"]) == "0")
                        {
                            item["BillTypeName"] = "采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AI" && Convert.ToString(item["BForbidden"]) != "0")
                        {
                            item["BillTypeName"] = "删除的采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AR" && Convert.ToString(item["RedWord"]) != "0")
                        {
                            item["BillTypeName"] = "红字采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AR" && Convert.ToString(item["RedWord"]) == "0")
                        {
                            item["BillTypeName"] = "删除的红字采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CA")
                        {
                            item["BillTypeName"] = "采购相符单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CB")
                        {
                            item["BillTypeName"] = "红字采购相符单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CH")
                        {
                            item["BillTypeName"] = "进货单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CI")
                        {
                            item["BillTypeName"] = "红字进货单";
                        }
                        break;
                    // Only EA to ED are recognised; the 调拨单 branch gives these four codes the same
                    // labels.
                    case "配送单":
                        if (Convert.ToString(item["BillType"]) == "EA")
                        {
                            item["BillTypeName"] = "配送出库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EB")
                        {
                            item["BillTypeName"] = "配送入库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EC")
                        {
                            item["BillTypeName"] = "红字配送出库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "ED")
                        {
                            item["BillTypeName"] = "红字配送入库";
                        }

                        break;
                    // Here EF and EG become 要货单 and 红字要货单, but the 调拨单 branch gives the same two
                    // codes different labels.
                    case "要货调拨":
                    case "要货":
                        if (Convert.ToString(item["BillType"]) == "EF")
                        {
                            item["BillTypeName"] = "要货单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EG")
                        {
                            item["BillTypeName"] = "红字要货单";
                        }
                        break;
                    // Recognises EF and EG with their own labels plus the four 配送单 codes, EA to
                    // ED.
                    case "调拨单":
                        if (Convert.ToString(item["BillType"]) == "EF")
                        {
                            item["BillTypeName"] = "门店要货申请";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EG")
                        {
                            item["BillTypeName"] = "红字门店要货申请";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EA")
                        {
                            item["BillTypeName"] = "配送出库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EB")
                        {
                            item["BillTypeName"] = "配送入库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "EC")
                        {
                            item["BillTypeName"] = "红字配送出库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "ED")
                        {
                            item["BillTypeName"] = "红字配送入库";
                        }
                        break;
                    // Only FD is recognised; any other code in a table for this edition keeps
                    // DBNull.
                    case "盘点单":
                        if (Convert.ToString(item["BillType"]) == "FD")
                        {
                            item["BillTypeName"] = "盘点盈亏";
                        }
                        break;
                    // This branch and 商品盈亏 run identical GA to GD tests with different labels.
                    // 生产管理 reuses GA, GC and GD yet again. The label a GA row gets depends only on
                    // which edition name the caller passed.
                    case "其他出入":
                        if (Convert.ToString(item["BillType"]) == "GA")
                        {
                            item["BillTypeName"] = "其他出库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GB")
                        {
                            item["BillTypeName"] = "其他入库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GC")
                        {
                            item["BillTypeName"] = "红字其他出库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GD")
                        {
                            item["BillTypeName"] = "红字其他入库";
                        }
                        break;
                    case "商品盈亏":
                        if (Convert.ToString(item["BillType"]) == "GA")
                        {
                            item["BillTypeName"] = "商品报损";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GB")
                        {
                            item["BillTypeName"] = "商品报溢";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GC")
                        {
                            item["BillTypeName"] = "红字商品报损";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GD")
                        {
                            item["BillTypeName"] = "红字商品报溢";
                        }
                        break;
                    // Recognises only GE, GF and GG. GE is 生产入库 here, while under 生产管理 the same GE
                    // reads 生产退料.
                    case "生产入库":
                        if (Convert.ToString(item["BillType"]) == "GE")
                        {
                            item["BillTypeName"] = "生产入库";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GF")
                        {
                            item["BillTypeName"] = "生产入库转入";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GG")
                        {
                            item["BillTypeName"] = "红字生产入库";
                        }
                        break;
                    // Combines the receivable and payable codes in one branch and, unlike 应付款,
                    // labels DA and DB separately. No flag column is read, so any table with a
                    // BillType column works.
                    case "要账表":
                        if (Convert.ToString(item["BillType"]) == "DA")
                        {
                            item["BillTypeName"] = "期初应付帐款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DB")
                        {
                            item["BillTypeName"] = "期初暂估帐款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DD")
                        {
                            item["BillTypeName"] = "期初应收帐款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DH")
                        {
                            item["BillTypeName"] = "销售收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DI")
                        {
                            item["BillTypeName"] = "核销收款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DJ")
                        {
                            item["BillTypeName"] = "红字销售收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DK")
                        {
                            item["BillTypeName"] = "红字核销收款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DL")
                        {
                            item["BillTypeName"] = "其它收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DM")
                        {
                            item["BillTypeName"] = "红字其它收款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DE")
                        {
                            item["BillTypeName"] = "采购付款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DG")

                        {
                            item["BillTypeName"] = "核销付款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DN")
                        {
                            item["BillTypeName"] = "红字采购付款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DO")
                        {
                            item["BillTypeName"] = "红字核销付款";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DP")
                        {
                            item["BillTypeName"] = "其它付款单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "DQ")
                        {
                            item["BillTypeName"] = "红字其它付款单";
                        }
                        break;
                    // Tests GA, GE, GC and GD; a GB row, which the two earlier G-code branches do
                    // label, stays DBNull here.
                    case "生产管理":
                        if (Convert.ToString(item["BillType"]) == "GA")
                        {
                            item["BillTypeName"] = "生产领料";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GE")
                        {
                            item["BillTypeName"] = "生产退料";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GC")
                        {
                            item["BillTypeName"] = "红字生产领料";
                        }
                        else if (Convert.ToString(item["BillType"]) == "GD")
                        {
                            item["BillTypeName"] = "红字生产退料";
                        }
                        break;
                    // HC, HD and HJ only; other codes keep DBNull.
                    case "费用管理":
                        if (Convert.ToString(item["BillType"]) == "HC")
                        {
                            item["BillTypeName"] = "费用单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HD")
                        {
                            item["BillTypeName"] = "红字费用单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HJ")
                        {
                            item["BillTypeName"] = "分摊单";
                        }
                        break;
                    // A single code is recognised; every other row in the table stays DBNull.
                    case "成本调整单据":
                        if (Convert.ToString(item["BillType"]) == "IA")
                        {
                            item["BillTypeName"] = "成本调整单";
                        }
                        break;
                    // Likewise a single recognised code, JA.
                    case "积分调整单据":
                        if (Convert.ToString(item["BillType"]) == "JA")
                        {
                            item["BillTypeName"] = "积分调整单";
                        }
                        break;
                    // Unlike 采购进货 and 采购单, this branch ignores BForbidden and RedWord. Every AI
                    // row reads 采购进货 and every AR row 红字采购进货 whatever the flags, and the table
                    // needs neither column.
                    case "进货汇总表":
                        if (Convert.ToString(item["BillType"]) == "AI")
                        {
                            item["BillTypeName"] = "采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "AR")
                        {
                            item["BillTypeName"] = "红字采购进货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CA")
                        {
                            item["BillTypeName"] = "采购相符单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CB")
                        {
                            item["BillTypeName"] = "红字采购相符单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CH")
                        {
                            item["BillTypeName"] = "进货单 ";
                        }
                        else if (Convert.ToString(item["BillType"]) == "CI")
                        {
                            item["BillTypeName"] = "红字进货单";
                        }
                        break;
                    // Flags are ignored here as well. The lowercase codes fa and fr get the same
                    // labels as HA and HB. Because == compares ordinally, FA or Fa match nothing
                    // and stay DBNull.
                    case "出货汇总表":
                        if (Convert.ToString(item["BillType"]) == "BA")
                        {
                            item["BillTypeName"] = "销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BR")
                        {
                            item["BillTypeName"] = "红字销售出货";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HA")
                        {
                            item["BillTypeName"] = "销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HB")
                        {
                            item["BillTypeName"] = "红字销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "fa")
                        {
                            item["BillTypeName"] = "销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "fr")
                        {
                            item["BillTypeName"] = "红字销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BG")
                        {
                            item["BillTypeName"] = "零售单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BH")
                        {
                            item["BillTypeName"] = "红字零售单";
                        }
                        break;
                    // Gathers codes found in several other branches (HA/HB, HC/HD, IA, JA, fa/fr,
                    // BG/BH) and labels each from BillType alone, with no flag checks.
                    case "管理单据":
                        if (Convert.ToString(item["BillType"]) == "HA")
                        {
                            item["BillTypeName"] = "销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HB")
                        {
                            item["BillTypeName"] = "红字销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HC")
                        {
                            item["BillTypeName"] = "费用单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "HD")
                        {
                            item["BillTypeName"] = "红字费用单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "IA")
                        {
                            item["BillTypeName"] = "成本调整单 ";
                        }
                        else if (Convert.ToString(item["BillType"]) == "JA")
                        {
                            item["BillTypeName"] = "积分调整单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "fa")
                        {
                            item["BillTypeName"] = "销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "fr")
                        {
                            item["BillTypeName"] = "红字销售小票";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BG")
                        {
                            item["BillTypeName"] = "零售单";
                        }
                        else if (Convert.ToString(item["BillType"]) == "BH")
                        {
                            item["BillTypeName"] = "红字零售单";
                        }
                        break;

                    // Any other EditionName, including null, still leaves the added column in
                    // place with every cell DBNull.
                    default:
                        break;
                }
            }
            // Returns the same table that was passed in, already modified; no copy is made, so the
            // caller's reference already shows the new column.
            return dt;
        }
    }
}
