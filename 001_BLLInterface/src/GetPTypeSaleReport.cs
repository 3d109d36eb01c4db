/*
 * Turns sales summary tables from an edition-specific phone interface into pages of report
 * objects: one method builds product rows and one builds warehouse rows. Each method picks a
 * BasePhoneInterface by edition name and asks it for a DataTable. It then takes a 12-row page
 * chosen by CountNub and copies each row's cells, as strings, into a PTypeSaleReport or
 * KTypeSaleReport. When j is 0 and the table has more than 10 rows, totals over the whole table
 * are computed first and repeated on every returned object; otherwise they stay 0. No state is
 * kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using DBUtility.PhoneInterface;
namespace BLL.Interface
{
    /// <summary>
    /// 商品汇总报表接口
    /// </summary>
    public class GetPTypeSaleReport
    {
        #region 商品交易明细表
        /// <summary>
        /// 品类销售统计接口
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="sortid">报表切换查询条件</param>
        /// <param name="STypeID_">方式</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="KTypeID_">仓库ID</param>
        /// <param name="PTypeID_">商品分类ID</param>
        /// <param name="ETypeID">员工ID</param>
        /// <param name="BTypeID_">往来单位ID</param>
        /// <param name="j">标识 0、初始化上方合计 </param>
        /// <param name="CountNub">陈列--商品一共显示几个</param>
        /// <param name="UserId">当前用户</param>
        /// <param name="Num">单据类型</param>
        /// <param name="BNum">收款单据类型</param>
        /// <param name="DTypeID_">地办</param>
        /// <param name="ENum">经手人</param>
        /// <param name="DbName">账套名称</param>
        /// <param name="NotZero">1查看无数据的项，0不查看</param>
        /// <returns></returns>
        public List<GetPTypeSaleReport.PTypeSaleReport> GetList(string EditionName,
            string sortid, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
           string ETypeID, string BTypeID_, int j, string CountNub, string UserId, string Num, string BNum, string DTypeID_, string ENum, string DbName, int NotZero,int ClassLinear)
        {
            #region 1 根据接口查询数据
            // The edition name decides which BasePhoneInterface implementation runs the query;
            // everything after this depends only on the DataTable it returns.
            BasePhoneInterface phoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetPTypeSaleReport.PTypeSaleReport> PTypeSaleReportList = new List<GetPTypeSaleReport.PTypeSaleReport>();
            // This empty table is replaced by the query result on the next statement.
            DataTable dt = new DataTable();

            // The dates, filters, NotZero and ClassLinear go to the query, which returns the whole
            // result; paging is done below in memory.
            dt = phoneInterface.GetPTypeSaleReport(DbName, sortid, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, j, UserId, "",
                "", DTypeID_, "", "",NotZero,ClassLinear);

            // Columns missing from the result are added as string columns so that later lookups by
            // name find them. Rows then hold DBNull in these columns, and DBNull.ToString() gives
            // an empty string.
            if (dt.Columns.IndexOf("来往单位") == -1)
            {
                dt.Columns.Add("来往单位", typeof(string));
            }
            if (dt.Columns.IndexOf("商品规格") == -1)
            {
                dt.Columns.Add("商品规格", typeof(string));
            }
            if (dt.Columns.IndexOf("品牌") == -1)
            {
                dt.Columns.Add("品牌", typeof(string));
            }
            if (dt.Columns.IndexOf("颜色") == -1)
            {
                dt.Columns.Add("颜色", typeof(string));
            }
            if (dt.Columns.IndexOf("员工") == -1)
            {
                dt.Columns.Add("员工", typeof(string));
            }
            if (dt.Columns.IndexOf("地办") == -1)
            {
                dt.Columns.Add("地办", typeof(string));
            }
            // row_id is the row count of the whole result. It bounds both the page window and the
            // totals loop.
            int row_id = dt.Rows.Count;
            // CountNub is a 1-based page number; Convert.ToInt32 throws FormatException on
            // non-numeric text.
            int countnub = Convert.ToInt32(CountNub);
            int nub_begin, nub_end;
            // Both branches give the same window, rows 12*(n-1) up to but not including 12*n; for
            // example, page 3 covers rows 24 to 35.
            if (countnub == 1)
            {
                nub_begin = 0;
                nub_end = 12;
            }
            else
            {
                nub_begin = 12 * (countnub - 1);
                nub_end = 12 * countnub;
            }
            // A page that starts past the last row returns an empty list. A start equal to row_id
            // also yields nothing, because the copy loop then does not run.
            if (nub_begin > row_id)
            {
                return PTypeSaleReportList;
            }
            // Clamps the last page: with 30 rows, page 3 becomes rows 24 to 29 instead of 24 to
            // 35.
            if (nub_end > row_id)
            {
                nub_end = row_id;
            }
            // These totals stay 0 unless the block below computes them, and every object on the
            // page receives the same values.
            double SumQty = 0;
            double SumTotal = 0;
            double SumMTotal = 0;
            double SumMlRate = 0;
            if (row_id > 0)
            {
                #region 06.09.2013 修改


                // Totals are only computed when j is 0 and there are more than 10 rows. With 10
                // rows or fewer, or any other j, the Sum fields come back as "0".
                if (j == 0)
                {
                    if (row_id > 10)
                    {

                        // The sums run over every row of the table, not only the current page, so
                        // each page of the same query reports the same grand totals.
                        for (int i = 0; i < row_id; i++)
                        {
                            #region 总数量
                            // Empty cells, including DBNull cells that turn into "", are skipped
                            // before PublicTWO.NotToDouble converts the text.
                            if (!string.IsNullOrEmpty(dt.Rows[i]["Qty"].ToString()))
                            {
                                SumQty += PublicTWO.NotToDouble(dt.Rows[i]["Qty"].ToString());
                            }
                            #endregion
                            #region 总金额
                            if (!string.IsNullOrEmpty(dt.Rows[i]["Total"].ToString()))
                            {
                                SumTotal += PublicTWO.NotToDouble(dt.Rows[i]["Total"].ToString());
                            }
                            #endregion
                            #region 总毛利
                            if (!string.IsNullOrEmpty(dt.Rows[i]["MTotal"].ToString()))
                            {
                                SumMTotal += PublicTWO.NotToDouble(dt.Rows[i]["MTotal"].ToString());
                            }
                            #endregion
                            #region 总毛利率
                            // The rate is weighted by the row's Total, and a row counts only when
                            // both cells have text.
                            if (!string.IsNullOrEmpty(dt.Rows[i]["MlRate"].ToString()) && !string.IsNullOrEmpty(dt.Rows[i]["Total"].ToString()))
                            {
                                SumMlRate += PublicTWO.NotToDouble(dt.Rows[i]["MlRate"].ToString()) * PublicTWO.NotToDouble(dt.Rows[i]["Total"].ToString());
                            }
                            #endregion
                        }
                        // For example, rates 10 and 20 with totals 100 and 300 give (1000 + 6000)
                        // / 400 = 17.5. A SumTotal of 0 yields 0 instead of a division by zero.
                        SumMlRate = SumTotal != 0 ? SumMlRate / SumTotal : 0;
                    }


                }

                #endregion

                // Copies rows nub_begin to nub_end - 1 in table order. Every cell goes through
                // ToString, so DBNull becomes "" and numbers are formatted by the current culture.
                // Columns read here but not added above, such as 商品类型 and sUnitQty, must exist in
                // the query result, or the DataRow indexer throws ArgumentException.
                for (int s = nub_begin; s < nub_end; s++)
                {
                    PTypeSaleReportList.Add(new GetPTypeSaleReport.PTypeSaleReport()
                            {
                                PTypeID_ = dt.Rows[s]["PTypeID_"].ToString(),
                                ParID_ = dt.Rows[s]["ParID_"].ToString(),
                                Sonnum = dt.Rows[s]["Sonnum"].ToString(),
                                UserCode = dt.Rows[s]["UserCode"].ToString(),
                                PTypeName = dt.Rows[s]["PTypeName"].ToString(),
                                Unit = dt.Rows[s]["Unit"].ToString(),
                                Qty = dt.Rows[s]["Qty"].ToString(),
                                Price = dt.Rows[s]["Price"].ToString(),
                                Total = dt.Rows[s]["Total"].ToString(),
                                MTotal = dt.Rows[s]["MTotal"].ToString(),
                                PStandard = dt.Rows[s]["商品规格"].ToString(),
                                PType = dt.Rows[s]["商品类型"].ToString(),
                                MlRate = dt.Rows[s]["MlRate"].ToString(),
                                SumQty = SumQty.ToString(),
                                SumTotal = SumTotal.ToString(),
                                SumMTotal = SumMTotal.ToString(),
                                SumMlRate = SumMlRate.ToString(),
                                sUnitQty = dt.Rows[s]["sUnitQty"].ToString(),

                            });
                }
            }
            #endregion

            #region 3 返回数据

            // Returns at most 12 objects; the list is empty when the query returns no rows or the
            // page lies beyond the data.
            return PTypeSaleReportList;
            #endregion
        }


        /// <summary>
        /// Warehouse counterpart of GetList, with the same 12-row page window and the same rule for
        /// when totals are computed. It queries GetKTypeSaleReport, reads value columns with
        /// Chinese names and passes no ClassLinear.
        /// </summary>
        public List<GetPTypeSaleReport.KTypeSaleReport> GetStockList(string EditionName,
            string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
           string ETypeID, string BTypeID_, int j, string CountNub, string UserId, string Num, string BNum, string DTypeID_, string ENum,String KNum, string DbName, int NotZero)
        {
            #region 1 根据接口查询数据
            // As in GetList, the edition name selects the interface implementation that answers
            // the query.
            BasePhoneInterface phoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetPTypeSaleReport.KTypeSaleReport> PTypeSaleReportList = new List<GetPTypeSaleReport.KTypeSaleReport>();
            DataTable dt = new DataTable();

            // The query receives the same kind of dates, filters and NotZero flag as the product
            // report and returns the whole result for in-memory paging.
            dt = phoneInterface.GetKTypeSaleReport(DbName, SortID, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, j, UserId, "",
                "", DTypeID_, "", "",NotZero);
            // Only 地办 is added when absent. The value columns 数量, 金额, 毛利额, 毛利 and 售价 must come
            // back from the query, or reading them below throws ArgumentException.
            if (dt.Columns.IndexOf("地办") == -1)
            {
                dt.Columns.Add("地办", typeof(string));
            }
            // Used as the paging limit and the totals loop bound, as in GetList.
            int row_id = dt.Rows.Count;
            // Page numbering is 1-based; page 2 covers rows 12 to 23.
            int countnub = Convert.ToInt32(CountNub);
            int nub_begin, nub_end;
            if (countnub == 1)
            {
                nub_begin = 0;
                nub_end = 12;
            }
            else
            {
                nub_begin = 12 * (countnub - 1);
                nub_end = 12 * countnub;
            }
            // A start beyond the row count returns an empty list without reading any cells.
            if (nub_begin > row_id)
            {
                return PTypeSaleReportList;
            }
            // With 15 rows, page 2 is clamped to rows 12 to 14.
            if (nub_end > row_id)
            {
                nub_end = row_id;
            }
            double SumQty = 0;
            double SumTotal = 0;
            double SumMTotal = 0;
            double SumMlRate = 0;
            if (row_id > 0)
            {
                #region 06.09.2013 修改
                // Totals depend on j being 0 and the table having more than 10 rows; otherwise the
                // Sum fields stay "0".
                if (j == 0)
                {
                    if (row_id > 10)
                    {

                        for (int i = 0; i < row_id; i++)
                        {
                            #region 总数量
                            // The sums cover all rows, not just the page, and empty cells are
                            // skipped before conversion.
                            if (!string.IsNullOrEmpty(dt.Rows[i]["数量"].ToString()))
                            {
                                SumQty += PublicTWO.NotToDouble(dt.Rows[i]["数量"].ToString());
                            }
                            #endregion
                            #region 总金额
                            if (!string.IsNullOrEmpty(dt.Rows[i]["金额"].ToString()))
                            {
                                SumTotal += PublicTWO.NotToDouble(dt.Rows[i]["金额"].ToString());
                            }
                            #endregion
                            #region 总毛利
                            if (!string.IsNullOrEmpty(dt.Rows[i]["毛利额"].ToString()))
                            {
                                SumMTotal += PublicTWO.NotToDouble(dt.Rows[i]["毛利额"].ToString());
                            }
                            #endregion
                            #region 总毛利率
                            // Unlike GetList, 毛利 values are added as they are, with no weighting
                            // by 金额 and no division. SumMlRate is therefore the plain sum of the
                            // row values; for example, rows with 10 and 20 give 30.
                            if (!string.IsNullOrEmpty(dt.Rows[i]["毛利"].ToString()))
                            {
                                SumMlRate += PublicTWO.NotToDouble(dt.Rows[i]["毛利"].ToString());
                            }
                            #endregion
                        }
                    }


                }

                #endregion

                // Copies the page rows in table order. Price comes from 售价, Qty from 数量, Total
                // from 金额, MTotal from 毛利额 and MlRate from 毛利, each through ToString.
                for (int s = nub_begin; s < nub_end; s++)
                {
                    PTypeSaleReportList.Add(new GetPTypeSaleReport.KTypeSaleReport()
                            {
                                KTypeID_ = dt.Rows[s]["KTypeID_"].ToString(),
                                ParID_ = dt.Rows[s]["ParID_"].ToString(),
                                Sonnum = dt.Rows[s]["Sonnum"].ToString(),
                                KTypeCode = dt.Rows[s]["KTypeCode"].ToString(),
                                KTypeName = dt.Rows[s]["KTypeName"].ToString(),
                                Qty = dt.Rows[s]["数量"].ToString(),
                                Price = dt.Rows[s]["售价"].ToString(),
                                Total = dt.Rows[s]["金额"].ToString(),
                                MTotal = dt.Rows[s]["毛利额"].ToString(),
                                MlRate = dt.Rows[s]["毛利"].ToString(),
                                SumQty = SumQty.ToString(),
                                SumTotal = SumTotal.ToString(),
                                SumMTotal = SumMTotal.ToString(),
                                SumMlRate = SumMlRate.ToString(),

                            });
                }
            }
            #endregion

            #region 3 返回数据

            // Returns at most 12 objects, each carrying the same totals.
            return PTypeSaleReportList;
            #endregion
        }




        /// <summary>
        ///商品汇总表接口
        /// </summary>
        public class PTypeSaleReport
        {
            /// <summary>
            /// 商品表
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 分类ID
            /// </summary>
            public string ParID_ { get; set; }
            /// <summary>
            /// 编号
            /// </summary>
            public string Sonnum { get; set; }
            /// <summary>
            /// 商品编号
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            public string Unit { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 销售价格
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 总价
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 毛利额
            /// </summary>
            public string MTotal { get; set; }
            /// <summary>
            /// 商品规格
            /// </summary>
            public string PStandard { get; set; }
            /// <summary>
            /// 商品类型
            /// </summary>
            public string PType { get; set; }
            /// <summary>
            /// 毛利
            /// </summary>
            public string MlRate { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public string SumQty { get; set; }
            /// <summary>
            /// 总金额
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 总毛利额
            /// </summary>
            public string SumMTotal { get; set; }
            /// <summary>
            /// 总毛利
            /// </summary>
            public string SumMlRate { get; set; }
            /// <summary>
            /// 多单位数量与库存的关系
            /// </summary>
            public string sUnitQty { get; set; }
        }

        /// <summary>
        ///仓库汇总表接口
        /// </summary>
        public class KTypeSaleReport
        {
            /// <summary>
            /// 仓库表
            /// </summary>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 分类ID
            /// </summary>
            public string ParID_ { get; set; }
            /// <summary>
            /// 编号
            /// </summary>
            public string Sonnum { get; set; }
            /// <summary>
            /// 仓库编号
            /// </summary>
            public string KTypeCode { get; set; }
            /// <summary>
            /// 仓库名称
            /// </summary>
            public string KTypeName { get; set; }
            /// <summary>
            /// 价格
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 总价
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 毛利额
            /// </summary>
            public string MTotal { get; set; }
            /// <summary>
            /// 毛利
            /// </summary>
            public string MlRate { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public string SumQty { get; set; }
            /// <summary>
            /// 总金额
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 总毛利额
            /// </summary>
            public string SumMTotal { get; set; }
            /// <summary>
            /// 总毛利
            /// </summary>
            public string SumMlRate { get; set; }
        }
        #endregion
    }
}
