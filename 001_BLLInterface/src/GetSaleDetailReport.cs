/*
 * Builds one page of the sale detail report for the period. GetList passes its arguments on to
 * GetlxList but drops ENum, NotZero and DTypeID_. GetlxList picks a data interface by EditionName
 * and fetches every matching sale line as a DataTable. It adds any missing optional columns as
 * empty strings, so that every column the mapping reads from the padded set is present. It sums
 * the positive Qty and Total values over the whole table. It then copies only the rows of the
 * requested page into SaleDetailReport objects, and each object carries the same grand totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace BLL.Interface
{
    public partial class GetSaleDetailReport
    {
        /// <summary>销售明细报表: the sale lines of the period, a page at a time</summary>
        public List<SaleDetailReport> GetList(string EditionName, string sortid, string stypeid_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string CountNub, string UserId, string PNum, string BNum, string ENum, string DbName, int NotZero, string DTypeID_) { return GetlxList(EditionName, sortid, stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, CountNub, UserId, PNum, BNum, DbName); }
        /// <summary>
        /// 取得不同数据量的报表
        /// </summary>
        /// <param name="EditionName">版本号</param>
        /// <param name="sortid">类型排序</param>
        /// <param name="stypeid_">销售类型</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="KTypeID_">单位类型</param>
        /// <param name="PTypeID_">品牌类型</param>
        /// <param name="ETypeID">使用部门类型</param>
        /// <param name="BTypeID_">往来类别</param>
        /// <param name="CountNub">数量限制(不限制-1)-分页当前页</param>
        /// <param name="PNum">每页数量</param>
        /// <param name="BNum">已出数量</param>
        /// <returns></returns>
        public List<SaleDetailReport> GetlxList(string EditionName, string sortid,
            string stypeid_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
            string ETypeID, string BTypeID_,
            string CountNub, string UserId, string PNum, string BNum, string DbName
            )
        {
            // The implementation is chosen by EditionName, and the fetch below goes through
            // whichever version it returns.
            DBUtility.PhoneInterface.BasePhoneInterface bui = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<SaleDetailReport> sl = new List<SaleDetailReport>();
            DataTable eud = bui.GetSaleDetaillxReport(DbName, sortid,
             stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_,
             ETypeID, BTypeID_,
              UserId, "0", "0", "0");

            // The fetched table may lack some columns, so each one checked here is added as an
            // empty string column. Reading it later then gives an empty string instead of an
            // exception. BillDate, Qty, Total and the other columns that are not checked must
            // already be in the table, or the row indexer throws.
            if (!eud.Columns.Contains("SizeID"))
            {
                eud.Columns.Add("SizeID", typeof(string));
            }
            if (!eud.Columns.Contains("SizeName"))
            {
                eud.Columns.Add("SizeName", typeof(string));
            }
            if (!eud.Columns.Contains("ColorName"))
            {
                eud.Columns.Add("ColorName", typeof(string));
            }
            if (!eud.Columns.Contains("ColorID"))
            {
                eud.Columns.Add("ColorID", typeof(string));
            }
            if (!eud.Columns.Contains("PStandard"))
            {
                eud.Columns.Add("PStandard", typeof(string));
            }
            if (!eud.Columns.Contains("PType"))
            {
                eud.Columns.Add("PType", typeof(string));
            }
            if (!eud.Columns.Contains("BillCode"))
            {
                eud.Columns.Add("BillCode", typeof(string));
            }
            if (!eud.Columns.Contains("BillName"))
            {
                eud.Columns.Add("BillName", typeof(string));
            }
            if (!eud.Columns.Contains("BJSTypeID_"))
            {
                eud.Columns.Add("BJSTypeID_", typeof(string));
            }
            if (!eud.Columns.Contains("BJSTypeCode"))
            {
                eud.Columns.Add("BJSTypeCode", typeof(string));
            }
            if (!eud.Columns.Contains("BJSTypeName"))
            {
                eud.Columns.Add("BJSTypeName", typeof(string));
            }
            if (!eud.Columns.Contains("EtypeID"))
            {
                eud.Columns.Add("EtypeID", typeof(string));
            }
            if (!eud.Columns.Contains("EUserCode"))
            {
                eud.Columns.Add("EUserCode", typeof(string));
            }
            if (!eud.Columns.Contains("EFullname"))
            {
                eud.Columns.Add("EFullname", typeof(string));
            }
            if (!eud.Columns.Contains("Area"))
            {
                eud.Columns.Add("Area", typeof(string));
            }
            if (!eud.Columns.Contains("STtypeId"))
            {
                eud.Columns.Add("STtypeId", typeof(string));
            }
            if (!eud.Columns.Contains("STUserCode"))
            {
                eud.Columns.Add("STUserCode", typeof(string));
            }
            if (!eud.Columns.Contains("STFullName"))
            {
                eud.Columns.Add("STFullName", typeof(string));
            }

            // c collects the quantity sum and j the amount sum. AE is the number of fetched rows
            // and is the upper bound for every page.
            double j = 0;
            double c = 0;
            int AE = eud.Rows.Count;
            // A CountNub of -1 means the whole table is one page. PNum and BNum are parsed only in
            // the paged branch, and any non-numeric value there throws a FormatException.
            int PCout = int.Parse(CountNub);
            int from = 0;
            int cpentAge = 0;
            if (PCout != -1)
            {
                // cpentAge is the 1-based first row of the page and from is the 0-based exclusive
                // end, both shifted by the BNum rows already sent. For example, PNum=10, PCout=2
                // and BNum=0 give cpentAge=11 and from=20, which is rows 11 to 20.
                cpentAge = (int.Parse(PNum) * (PCout - 1)) +
                    int.Parse(BNum) + 1;
                from = (int.Parse(PNum) * PCout) +
                    int.Parse(BNum);
            }
            else
            {
                // In the unpaged case the page runs from the first row to the end of the table.
                cpentAge = 1;
                from = AE;

            }
            // A page that starts past the last row gives an empty list. This also covers an empty
            // table, even with CountNub -1, because then cpentAge=1 and AE=0.
            if (cpentAge > AE)
            {
                return sl;
            }

            // This clamps a short last page. With AE=15, PNum=10 and PCout=2, from drops from 20
            // to 15, so rows 11 to 15 are returned.
            if (from > AE) { from = AE; };
            for (int x = 0; x < eud.Rows.Count; x++)
            {
                //计算总合
                if (Convert.ToDouble(eud.Rows[x]["Qty"].ToString()) > 0)
                {
                    c += Convert.ToDouble(eud.Rows[x]["Qty"].ToString());
                }
                if (Convert.ToDouble(eud.Rows[x]["Total"].ToString()) > 0)
                {
                    j += Convert.ToDouble(eud.Rows[x]["Total"].ToString());
                }
            }
            // x is zero-based, so it starts at cpentAge - 1 and stops before from.
            for (int x = cpentAge - 1; x < from; x += 1)
            {
                // Every field is copied as text through ToString. For columns added above, this
                // gives an empty string.
                sl.Add(new SaleDetailReport()
                {
                    ColorID = eud.Rows[x]["ColorID"].ToString(),
                    SizeID = eud.Rows[x]["SizeID"].ToString(),
                    ColorName = eud.Rows[x]["ColorName"].ToString(),
                    SizeName = eud.Rows[x]["SizeName"].ToString(),
                    BillCode = eud.Rows[x]["BillCode"].ToString(),
                    BillDate = eud.Rows[x]["BillDate"].ToString(),
                    BillName = eud.Rows[x]["BillName"].ToString(),
                    BTypeID_ = eud.Rows[x]["BTypeID_"].ToString(),
                    UserCode = eud.Rows[x]["UserCode"].ToString(),
                    BTypeName = eud.Rows[x]["BTypeName"].ToString(),
                    BJSTypeID_ = eud.Rows[x]["BJSTypeID_"].ToString(),
                    BJSTypeCode = eud.Rows[x]["BJSTypeCode"].ToString(),
                    BJSTypeName = eud.Rows[x]["BJSTypeName"].ToString(),
                    EtypeID = eud.Rows[x]["EtypeID"].ToString(),
                    EUserCode = eud.Rows[x]["EUserCode"].ToString(),
                    EFullname = eud.Rows[x]["EFullname"].ToString(),
                    STtypeId = eud.Rows[x]["STtypeId"].ToString(),
                    STUserCode = eud.Rows[x]["STUserCode"].ToString(),
                    STFullName = eud.Rows[x]["STFullName"].ToString(),
                    PTypeID_ = eud.Rows[x]["PTypeID_"].ToString(),
                    PTypeCode = eud.Rows[x]["PTypeCode"].ToString(),
                    Area = eud.Rows[x]["Area"].ToString(),
                    PStandard = eud.Rows[x]["PStandard"].ToString(),
                    PType = eud.Rows[x]["PType"].ToString(),
                    PTypeName = eud.Rows[x]["PTypeName"].ToString(),
                    Type = eud.Rows[x]["Type"].ToString(),
                    Unit = eud.Rows[x]["Unit"].ToString(),
                    Qty = eud.Rows[x]["Qty"].ToString(),
                    Price = eud.Rows[x]["Price"].ToString(),
                    Total = eud.Rows[x]["Total"].ToString(),
                    SumQty = c.ToString(),
                    SumTotal = j.ToString()
                });
            }
            // If cpentAge ≤ AE, the list holds from - cpentAge + 1 items, and each of them carries
            // SumQty and SumTotal.
            return sl;
        }
    }
}
