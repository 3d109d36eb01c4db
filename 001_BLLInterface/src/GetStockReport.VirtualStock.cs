/*
 * Builds paged report results for the mobile interface. Each method uses EditionName to get a
 * version-specific data source from PhoneInterfaceManger, fetches a DataTable from it, and picks
 * out one page of twenty rows chosen by the CountNub page number. The virtual-stock path turns its
 * page into GetXNStockAreaReportt items and gives each item totals computed over the whole table.
 * GetXuyifang and GetWeifang pass their bounds to getTable and return a DataTable. CountNub goes
 * through int.Parse, so a non-numeric value throws FormatException before any paging happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 获取手机库存分析数据
    /// </summary>
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>虚拟库存状况: stock less open sale orders, per product under PTypeID_ ("0" = all)</summary>
        public List<GetXNStockAreaReportt> GetXNStockReport(string EditionName, string DbName, string SortID, string STypeID_, string KTypeID_, string PTypeID_, int j, string CountNub, string LoginID, int NotZero) { return GetXNStockAreaReport(EditionName, SortID, STypeID_, KTypeID_, PTypeID_ == "0" ? "" : PTypeID_, CountNub, LoginID, DbName, NotZero); }
        /// <summary>
        /// 获取手机库存分析数据
        /// </summary>
        /// <returns>手机库存分析数据</returns>
        public List<GetStockReport.GetXNStockAreaReportt> GetXNStockAreaReport(string EditionName, string SortID, string STypeID_, string KTypeID_, string PTypeID_, string CountNub, string LoginID, string DbName, int NotZero)
        {
            List<GetStockReport.GetXNStockAreaReportt> jsons = new List<GetStockReport.GetXNStockAreaReportt>();
            // The edition name decides which BasePhoneInterface implementation runs the query. The
            // current year and month are passed as strings, so the result depends on the server
            // clock at call time.
            DBUtility.PhoneInterface.BasePhoneInterface baseVersion = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable getXNStockAreaReport = new DataTable();
            getXNStockAreaReport = baseVersion.GetXNStockAreaReport(DbName, SortID, STypeID_, KTypeID_, PTypeID_, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), LoginID, NotZero);


            // PTypeID_ and KTypeID_ are read by name for every returned row, so adding them when
            // the query leaves them out stops those reads from throwing. Added columns hold
            // DBNull, whose ToString gives an empty string.
            if (getXNStockAreaReport.Columns.Contains("PTypeID_") == false)
            {
                getXNStockAreaReport.Columns.Add("PTypeID_", typeof(string));
            }
            if (getXNStockAreaReport.Columns.Contains("PTypeName") == false)
            {
                DataColumn PTypeName = getXNStockAreaReport.Columns.Add("PTypeName", typeof(string));
            }
            if (getXNStockAreaReport.Columns.Contains("KTypeID_") == false)
            {
                getXNStockAreaReport.Columns.Add("KTypeID_", typeof(string));
            }
            if (getXNStockAreaReport.Columns.Contains("KTypeName") == false)
            {
                getXNStockAreaReport.Columns.Add("KTypeName", typeof(string));
            }
            if (getXNStockAreaReport.Columns.Contains("Unit") == false)
            {
                DataColumn Unit = getXNStockAreaReport.Columns.Add("Unit", typeof(string));
            }
            int mycounts = getXNStockAreaReport.Rows.Count;
            int CountNub1 = int.Parse(CountNub);
            int e, d;
            // Page 0 and page 1 both select the first twenty rows.
            if (CountNub1 == 0)
            {
                e = 0;
                d = 20;

            }
            else
            {
                // Worked values: CountNub 1 gives e = 0, d = 20; CountNub 3 gives e = 40, d = 60.
                e = (CountNub1 - 1) * 20;
                d = 20 * CountNub1;
            }

            // A page that starts past the end returns an empty list rather than null. When e
            // equals the row count, the loop below adds nothing. With 45 rows, page 3 gives e = 40
            // and d is clamped from 60 to 45, so five items are returned.
            if (e > mycounts)
            {
                return jsons;
            }
            if (d > mycounts)
            {
                d = mycounts;
            }
            double SumTotal = 0;
            double SumQty = 0;
            if (mycounts > 0)
            {
                // Totals run over the whole table from row index 0, not just the returned page, so
                // every item carries the same SumTotal and SumQty.
                for (int i = 0; i < getXNStockAreaReport.Rows.Count; i++)
                {
                    // Empty cells, including DBNull, are skipped. Any other text goes through
                    // double.Parse with the current culture and throws if it is not a number.
                    if (string.IsNullOrEmpty(getXNStockAreaReport.Rows[i]["金额"].ToString()) == false)
                    {
                        SumTotal += double.Parse(getXNStockAreaReport.Rows[i]["金额"].ToString());
                    }
                    if (string.IsNullOrEmpty(getXNStockAreaReport.Rows[i]["数量"].ToString()) == false)
                    {
                        SumQty += double.Parse(getXNStockAreaReport.Rows[i]["数量"].ToString());
                    }
                }
            }
            // Copies rows from index e up to d - 1, so CountNub 0 gives rows 0 to 19 and CountNub
            // 2 gives e = 20, d = 40, rows 20 to 39.
            for (int i = e; i < d; i++)
            {

                // PStandard and PType are always empty. The other fields are the string forms of
                // the query's Chinese-named columns.
                jsons.Add(new GetStockReport.GetXNStockAreaReportt
                {
                    PTypeID_ = getXNStockAreaReport.Rows[i]["PTypeID_"].ToString(),
                    PTypeName = getXNStockAreaReport.Rows[i]["商品名称"].ToString(),
                    KTypeID_ = getXNStockAreaReport.Rows[i]["KTypeID_"].ToString(),
                    KTypeName = getXNStockAreaReport.Rows[i]["仓库名称"].ToString(),
                    Unit = getXNStockAreaReport.Rows[i]["单位"].ToString(),
                    Qty = getXNStockAreaReport.Rows[i]["数量"].ToString(),
                    Price = getXNStockAreaReport.Rows[i]["单价"].ToString(),
                    Total = getXNStockAreaReport.Rows[i]["金额"].ToString(),
                    PStandard = "",
                    PType = "",
                    SumTotal = SumTotal.ToString(),
                    SumQty = SumQty.ToString()

                });
            }
            return jsons;
        }



        public DataTable GetXuyifang(string EditionName, string ename, string edate, string CountNub, string DbName)
        {
            DBUtility.PhoneInterface.BasePhoneInterface baseVersion = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable Xuyifang = baseVersion.GetXuyifang(ename, edate, DbName);

            int mycounts = Xuyifang.Rows.Count;
            int CountNub1 = int.Parse(CountNub);
            int e, d;
            if (CountNub1 == 0)
            {
                e = 0;
                d = 20;

            }
            else
            {
                // Unlike the virtual-stock paging, the start index here adds one. Page 1 gives e =
                // 1, d = 20 and page 2 gives e = 21, d = 40, while page 0 still gives e = 0, d =
                // 20. How getTable treats these bounds decides which rows come back.
                e = (CountNub1 - 1) * 20 + 1;
                d = 20 * CountNub1;
            }

            if (e > mycounts)
            {
                // Past the end this returns null, not an empty table, so callers must check for
                // null.
                return null;
            }
            if (d > mycounts)
            {
                d = mycounts;
            }

            return getTable(Xuyifang, e, d);
        }

        public DataTable GetWeifang(string EditionName, string ename, string edate, string CountNub, string DbName)
        {
            DBUtility.PhoneInterface.BasePhoneInterface baseVersion = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable Weifang = baseVersion.GetWeifang(ename, edate, DbName);

            int mycounts = Weifang.Rows.Count;
            int CountNub1 = int.Parse(CountNub);
            int e, d;
            if (CountNub1 == 0)
            {
                e = 0;
                d = 20;

            }
            else
            {
                // Uses the same paging rule as GetXuyifang. Page 3 gives e = 41, d = 60, and d is
                // then clamped to the row count.
                e = (CountNub1 - 1) * 20 + 1;
                d = 20 * CountNub1;
            }

            if (e > mycounts)
            {
                return null;
            }
            if (d > mycounts)
            {
                d = mycounts;
            }

            // With 30 rows, page 2 gives e = 21 and d is clamped from 40 to 30 before getTable is
            // called.
            return getTable(Weifang, e, d);
        }
    }
}
