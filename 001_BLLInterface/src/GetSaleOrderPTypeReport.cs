/*
 * Fetches two sales-order material ranking reports, a summary and a detail split by colour and
 * size, and returns one page of rows from each as typed lists. Each list method picks a phone
 * interface by EditionName and passes every filter, plus CountNub and j, to the matching report
 * call on that interface. It turns the returned JSON into a DataTable and copies the rows for page
 * j, with CountNub rows per page, into nested row objects. Text cells are trimmed, and numeric
 * cells become 0 when blank. The two methods page and convert rows the same way and differ only in
 * row type and columns.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BLL.Interface
{
    /// <summary>
    /// Holds no state of its own; it only groups the two row types with the methods that fill them.
    /// </summary>
    public class GetSaleOrderPTypeReport
    {
        public GetSaleOrderPTypeReport() { }

        #region 物料排行-汇总
        /// <summary>
        /// Row of the summary report; each property is read from the DataTable column of the same
        /// name.
        /// </summary>
        public class GetSaleOrderPTypeSumReport
        {
            public GetSaleOrderPTypeSumReport() { }
            /// <summary>
            /// Filled from the "PTypeID" column, not from a column named PTypeID_.
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 型体编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 型体名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 单位名称
            /// </summary>
            public string Unit { get; set; }

            /// <summary>
            /// 库存量
            /// </summary>
            public double StockQty { get; set; }

            /// <summary>
            /// 订单量
            /// </summary>
            public double OrderQty { get; set; }

            /// <summary>
            /// 出货数量
            /// </summary>
            public double OrderToQty { get; set; }

            /// <summary>
            /// 库存金额
            /// </summary>
            public double StockTotal { get; set; }

            /// <summary>
            /// 订单金额
            /// </summary>
            public double OrderTotal { get; set; }

            /// <summary>
            /// 完成率
            /// </summary>
            public double CompleteRate { get; set; }

            /// <summary>
            /// Copied as trimmed text from the "Sonnum" column; the detail row has no such
            /// property.
            /// </summary>
            public string Sonnum { get; set; }
        }
        /// <summary>
        /// Returns page j (counting from 1) of CountNub rows; the other arguments are only
        /// forwarded to the interface, and a CountNub of 0 gives an empty list.
        /// </summary>
        public List<GetSaleOrderPTypeSumReport> GetSaleOrderPTypeSumReportList(string EditionName, string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate,
        string JHEndDate, string STypeID_, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZero, int j)
        {
            // EditionName decides which interface implementation builds the report, so the same
            // arguments can reach different report code.
            DBUtility.PhoneInterface.BasePhoneInterface PI = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetSaleOrderPTypeSumReport> modelList = new List<GetSaleOrderPTypeSumReport>();
            DataTable dt = new DataTable();
            // The column names read in the loop below must match those in the JSON from the
            // interface; a missing column makes the row lookup throw.
            dt = FastJSON.JSON.ToDataTable(PI.GetSaleOrderPTypeSumReport(DbName, LoginID, BeginDate, EndDate,JHBeginDate,JHEndDate,
            STypeID_, KTypeID_, BTypeID_, ETypeID_, PTypeID_, CountNub, NotZero, j));
            int rowsCount = dt.Rows.Count;
            int pageSize = CountNub;
            int pageIndex, pageEnd;
            // With a page size of 0 both bounds are 0, so the loop never runs and the list comes
            // back empty.
            if (pageSize == 0)
            {
                pageIndex = 0;
                pageEnd = 0;
            }
            else
            {
                // Example: CountNub 20 and j 3 give pageIndex 40 and pageEnd 60, so rows 40 to 59
                // are copied.
                pageIndex = pageSize * (j - 1);
                pageEnd = pageSize * j;
            }
            // Only a start strictly past the end returns here; with 40 rows and page 3 of 20,
            // pageIndex equals rowsCount and the loop below runs zero times, with the same empty
            // result.
            if (pageIndex > rowsCount)
            {
                return modelList;
            }
            // Example: 45 rows and page 3 of 20 give pageEnd 60, which is cut to 45, so the last
            // page holds 5 rows.
            if (pageEnd > rowsCount)
            {
                pageEnd = rowsCount;
            }
            // j must be 1 or more when CountNub is nonzero, because a smaller j makes pageIndex
            // negative and dt.Rows throws on a negative index.
            for (int n = pageIndex; n < pageEnd; n += 1)
            {
                modelList.Add(new GetSaleOrderPTypeSumReport
                {
                    PTypeID_ = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["PTypeID"]))).Trim()),
                    PTypeCode = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["PTypeCode"]))).Trim()),
                    PTypeName = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["PTypeName"]))).Trim()),
                    Unit = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["Unit"]))).Trim()),
                    StockQty = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockQty"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockQty"]))).Trim())),
                    OrderQty = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderQty"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderQty"]))).Trim())),
                    OrderToQty = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderToQty"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderToQty"]))).Trim())),
                    StockTotal = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockTotal"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockTotal"]))).Trim())),
                    OrderTotal = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderTotal"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderTotal"]))).Trim())),
                    CompleteRate = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["CompleteRate"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["CompleteRate"]))).Trim())),
                    Sonnum = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["Sonnum"]))).Trim()),
                });
            }
            // The list holds at most CountNub rows, in the order the DataTable gives them.
            return modelList;
        }
        #endregion

        #region 物料排行-明细
        /// <summary>
        /// Row of the detail report: the summary fields without Sonnum, plus a colour and a size,
        /// each as an ID and a name.
        /// </summary>
        public class GetSaleOrderPTypeDetailReport
        {
            public GetSaleOrderPTypeDetailReport() { }
            /// <summary>
            /// Filled from the "PTypeID" column, as in the summary row.
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 型体编码
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 型体名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 单位名称
            /// </summary>
            public string Unit { get; set; }

            /// <summary>
            /// ColorID
            /// </summary>
            public string ColorID { get; set; }

            /// <summary>
            /// 颜色
            /// </summary>
            public string ColorName { get; set; }

            /// <summary>
            /// SizeID
            /// </summary>
            public string SizeID { get; set; }

            /// <summary>
            /// 尺码
            /// </summary>
            public string SizeName { get; set; }

            /// <summary>
            /// 库存量
            /// </summary>
            public double StockQty { get; set; }

            /// <summary>
            /// 订单量
            /// </summary>
            public double OrderQty { get; set; }

            /// <summary>
            /// 出货数量
            /// </summary>
            public double OrderToQty { get; set; }

            /// <summary>
            /// 库存金额
            /// </summary>
            public double StockTotal { get; set; }

            /// <summary>
            /// 订单金额
            /// </summary>
            public double OrderTotal { get; set; }

            /// <summary>
            /// 完成率
            /// </summary>
            public double CompleteRate { get; set; }

        }
        /// <summary>
        /// Takes the same arguments and pages the same way as the summary method, but asks the
        /// interface for the detail report and also copies the colour and size columns.
        /// </summary>
        public List<GetSaleOrderPTypeDetailReport> GetSaleOrderPTypeDetailReportList(string EditionName, string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate,
        string JHEndDate, string STypeID_, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZero, int j)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PI = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetSaleOrderPTypeDetailReport> modelList = new List<GetSaleOrderPTypeDetailReport>();
            // The JSON comes from the interface's detail report call, so its columns must include
            // ColorID, ColorName, SizeID and SizeName.
            DataTable dt = FastJSON.JSON.ToDataTable(PI.GetSaleOrderPTypeDetailReport(DbName, LoginID, BeginDate, EndDate, JHBeginDate, JHEndDate,
            STypeID_, KTypeID_, BTypeID_, ETypeID_, PTypeID_, CountNub, NotZero, j));
            int rowsCount = dt.Rows.Count;
            int pageSize = CountNub;
            int pageIndex, pageEnd;
            // A page size of 0 again leaves both bounds at 0 and returns an empty list.
            if (pageSize == 0)
            {
                pageIndex = 0;
                pageEnd = 0;
            }
            else
            {
                // Same arithmetic as the summary method: CountNub 10 and j 2 copy rows 10 to 19.
                pageIndex = pageSize * (j - 1);
                pageEnd = pageSize * j;
            }
            // A start exactly at rowsCount is not caught here, but the loop then copies nothing.
            if (pageIndex > rowsCount)
            {
                return modelList;
            }
            // The last page is cut to the rows that exist, such as 3 rows when 23 rows are split
            // into pages of 10.
            if (pageEnd > rowsCount)
            {
                pageEnd = rowsCount;
            }
            // As in the summary method, a j below 1 with a nonzero CountNub gives a negative row
            // index.
            for (int n = pageIndex; n < pageEnd; n += 1)
            {
                // Colour and size IDs stay trimmed text and are not parsed; only the six quantity,
                // amount and rate columns become doubles, with blank cells turned into 0.
                modelList.Add(new GetSaleOrderPTypeDetailReport
                {
                    PTypeID_ = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["PTypeID"]))).Trim()),
                    PTypeCode = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["PTypeCode"]))).Trim()),
                    PTypeName = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["PTypeName"]))).Trim()),
                    Unit = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["Unit"]))).Trim()),

                    ColorID = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["ColorID"]))).Trim()),
                    ColorName = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["ColorName"]))).Trim()),

                    SizeID = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["SizeID"]))).Trim()),
                    SizeName = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["SizeName"]))).Trim()),

                    StockQty = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockQty"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockQty"]))).Trim())),
                    OrderQty = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderQty"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderQty"]))).Trim())),
                    OrderToQty = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderToQty"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderToQty"]))).Trim())),
                    StockTotal = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockTotal"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["StockTotal"]))).Trim())),
                    OrderTotal = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderTotal"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["OrderTotal"]))).Trim())),
                    CompleteRate = Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["CompleteRate"]))).Trim()) == "" ? 0 : Convert.ToDouble(Convert.ToString(Convert.ToString(Convert.ToString(Convert.ToString(dt.Rows[n]["CompleteRate"]))).Trim())),

                });
            }
            // Returns up to CountNub detail rows for the requested page.
            return modelList;
        }
        #endregion
    }
}
