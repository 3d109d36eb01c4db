/*
 * Fetches a stock report table through a version-selected phone interface and returns one page of
 * it as StockReport objects. Missing optional columns are added first so the row reads below find
 * them, grand totals of quantity and amount are summed over every row, and then up to ten rows of
 * the requested page are copied out. Each returned item carries the same totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace BLL.Interface
{
    /// <summary>
    /// 获取库存库表
    /// </summary>
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="DbName">数据库名</param>
        /// <param name="SortID">门店</param>
        /// <param name="KTypeID_">仓库</param>
        /// <param name="PTypeID_">商品</param>
        /// <param name="STypeID_">小类</param>
        /// <param name="j">时间区间</param>
        /// <param name="UserId">权限</param>
        /// <param name="CountNub">当前页数</param>
        /// <param name="NotZero">不显示为零</param>
        /// <param name="classLinear">分类模式</param>
        /// <returns></returns>
        public List<StockReport> GetList(string EditionName, string DbName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string UserId, string CountNub, int NotZero, int classLinear)
        {

            List<StockReport> list = new List<StockReport>();
            //获取版本接口
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // The version interface does the filtering by store, warehouse, product, category,
            // period, user rights and the non-zero and class-mode flags; this method only pages
            // and sums its result.
            DataTable dt = PhoneInterface.GetStockReport(DbName, SortID, KTypeID_, PTypeID_, STypeID_, j, UserId, NotZero, classLinear);
            // The nine columns checked here are added as empty string columns when absent, so
            // ToString on them yields an empty string for every row. Columns read below but not
            // checked here, such as UserCode, Qty and Total, must already come from the interface.
            if (dt.Columns.Contains("PStandard") == false)
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (dt.Columns.Contains("KTypeName") == false)
            {
                dt.Columns.Add("KTypeName", typeof(string));
            }
            if (dt.Columns.Contains("AveTotal") == false)
            {
                dt.Columns.Add("AveTotal", typeof(string));
            }
            if (dt.Columns.Contains("PType") == false)
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (dt.Columns.Contains("RetailPrice") == false)
            {
                dt.Columns.Add("RetailPrice", typeof(string));
            }
            if (dt.Columns.Contains("Unit1") == false)
            {
                dt.Columns.Add("Unit1", typeof(string));
            }
            if (dt.Columns.Contains("Remark") == false)
            {
                dt.Columns.Add("Remark", typeof(string));
            }
            if (dt.Columns.Contains("Theme") == false)
            {
                dt.Columns.Add("Theme", typeof(string));
            }
            if (dt.Columns.Contains("OutNumber") == false)
            {
                dt.Columns.Add("OutNumber", typeof(string));
            }


            int Rows = dt.Rows.Count;
            // Page numbers are 1-based; a value of zero is treated as the first page.
            int Count = ControlHelper.Instance.ConvertToInt(CountNub);
            int From, To;
            if (Count == 0)
            {
                From = 0; To = 10;
            }
            else
            {
                // Example: CountNub "3" gives From 20 and To 30; with 25 rows To is clipped to 25,
                // so rows 20 to 24 are returned.
                From = 10 * (Count - 1);
                To = 10 * Count;
            }
            // A page starting past the end returns an empty list. When From equals Rows the check
            // passes, but the copy loop does not run, so the list is also empty.
            if (From > Rows)
                return list;
            if (To > Rows)
                To = Rows;
            // Totals cover all rows in the table, not just the current page, so every page reports
            // the same end-of-period figures.
            double SumQty = 0.0; double SumTotal = 0.0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Empty cells, including database nulls, which become empty strings through
                // ToString, are skipped rather than converted.
                if (string.IsNullOrEmpty(dt.Rows[i]["Total"].ToString()) == false)
                {
                    SumTotal += ControlHelper.Instance.ConvertToDouble(dt.Rows[i]["Total"].ToString());
                }
                if (string.IsNullOrEmpty(dt.Rows[i]["Qty"].ToString()) == false)
                {

                    SumQty += ControlHelper.Instance.ConvertToDouble(dt.Rows[i]["Qty"].ToString());

                }
            }
            // Only rows in the half-open range From to To are converted; the earlier clipping
            // keeps To within the table.
            for (int i = From; i < To; i++)
            {
                list.Add(new StockReport
                {
                    UserCode = dt.Rows[i]["UserCode"].ToString(),//账号
                    PTypeID_ = dt.Rows[i]["PTypeID"].ToString(),//商品类型
                    ParID_ = dt.Rows[i]["ParID"].ToString(),//父类

                    Sonnum = ControlHelper.Instance.ConvertToInt(dt.Rows[i]["Sonnum"].ToString()),//子类
                    PStandard = dt.Rows[i]["PStandard"].ToString(),//规格
                    PType = dt.Rows[i]["PType"].ToString(),//型号
                    PTypeName = dt.Rows[i]["PTypeName"].ToString(),//名称
                    Unit = dt.Rows[i]["Unit"].ToString(),//单位
                    Qty = dt.Rows[i]["Qty"].ToString(),//数量
                    Unit1 = dt.Rows[i]["Unit1"].ToString(),//辅助单位


                    sUnitQty = dt.Rows[i]["sUnitQty"].ToString(),//转换基数
                    Price = dt.Rows[i]["Price"].ToString(),//算术平均价

                    AveTotal = dt.Rows[i]["AveTotal"].ToString(),//参考成本
                    RetailPrice = dt.Rows[i]["RetailPrice"].ToString(),//零售价
                    Total = dt.Rows[i]["Total"].ToString(),//参考成本金额


                    //期末汇总
                    SumQty = SumQty.ToString(),
                    SumTotal = SumTotal.ToString()

                });
            }
            // The result holds at most ten items, in the row order returned by the interface.
            return list;
        }
    }
}
