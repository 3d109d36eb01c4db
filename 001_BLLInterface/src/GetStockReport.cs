/*
 * Fetches stock receipt and issue detail rows as a DataTable and turns one page of them into a
 * list of StockDetailReport objects. The edition name picks the interface object that runs the
 * query, and it is also used to turn each bill type ID into a bill type name. Before reading rows,
 * the code makes sure three optional columns exist. It then works out a row range from the page
 * number and copies each row's fields as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json;

namespace BLL.Interface
{
    /// <summary>
    /// 查询当月--商品收发明细表
    /// </summary>
    public partial class GetStockReport:BaseInterfaceBLL
    {
        /// <summary>The number written with Chinese digits, e.g. 5 gives 五</summary>
        public string NumberToChinese(int number) { string s = ""; foreach (char c in number.ToString()) s += "零一二三四五六七八九"[c - '0']; return s; }
        public GetStockReport() { }
        #region  商品收发明细表

        /// <summary>
        /// Returns the rows for one page, four rows per page, where CountNub is the page number. A
        /// page number of 0 returns every row, and a page past the end returns an empty list.
        /// </summary>
        public List<StockDetailReport> GetStockDetailReport(string EditionName, string DbName,string SortID,string BeginDate, string EndDate, string PTypeID_, string BTypeID_, string ETypeID_, string KTypeID_, string STypeID_,string CountNub,string UserId)
        {

            #region 计算分页
            //拿到第N页 显示 M 行 
            //begin = （N-1）*M+1
            //End   = N*M
            List<StockDetailReport> reportList = new List<StockDetailReport>();
            DataTable dt = null;
            // The edition name picks which interface object runs the query.
            DBUtility.PhoneInterface.BasePhoneInterface PInterfaceMethod =DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // This passes the Chinese-digit form of 5 by reference into the query call.
            string Read_Type = this.NumberToChinese(5);
            dt = PInterfaceMethod.GetStockDetailReport(DbName, SortID, BeginDate, EndDate, PTypeID_, BTypeID_, ETypeID_, KTypeID_, STypeID_, UserId, ref Read_Type);
            // These three columns may be missing from the result, so they are added as empty
            // string columns. That way the row copy below can index them without throwing, and
            // added columns read back as empty strings.
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("BeforeData"))
            {
                dt.Columns.Add("BeforeData", typeof(string));
            }
            int RowsCount = dt.Rows.Count;//读取数据源行数
            // Convert.ToInt32 turns a null CountNub into 0, meaning all rows, and throws
            // FormatException for text that is not a number.
            int intCountNub = Convert.ToInt32(CountNub);//分页大小
            int BeginNub;
            int EndNub;
            if (intCountNub == 0) //如果为0 那么所有的返回
            { BeginNub = 1; EndNub = RowsCount; }
            else
            {
                // With a page number of 3 this gives a start of 9 and an end of 12, both counted
                // from 1; a page number of 0 covers every row instead.
                BeginNub = 4 * (intCountNub - 1) + 1;
                EndNub = 4 * intCountNub;
            }
            // With a page number of 0, only an empty table stops here, and its list is empty
            // either way.
            if (BeginNub > RowsCount)//不超过读取数据的总行数
            { return reportList; }
            // This clamps the last page, so with 10 rows page 3 runs from row 9 to row 10 only.
            if (EndNub > RowsCount) { EndNub = RowsCount; }//超过
            // The counters are 1-based but DataTable rows are 0-based, so the loop starts one
            // lower.
            for (int i = BeginNub - 1; i < EndNub; i = i + 1)
            {
                string BillType = "";
                BillType = DBUtility.Billtype.GetBillType(EditionName, dt.Rows[i]["BillTypeID"].ToString());
                // If no bill type name is found, the raw BillTypeID is shown instead.
                if (BillType=="")
                {
                    BillType = dt.Rows[i]["BillTypeID"].ToString();
                }

                reportList.Add(
                       new StockDetailReport()
                       {
                           BillType = BillType,
                           BillNumberId = dt.Rows[i]["BillNumberId"].ToString(),
                           BillDate = dt.Rows[i]["BillDate"].ToString(),
                           BillTypeID = dt.Rows[i]["BillTypeID"].ToString(),
                           BillName = dt.Rows[i]["BillName"].ToString(),
                           Rqty = dt.Rows[i]["Rqty"].ToString(),
                           Cqty = dt.Rows[i]["Cqty"].ToString(),
                           CostPrice = dt.Rows[i]["CostPrice"].ToString(),
                           BillCode = dt.Rows[i]["BillCode"].ToString(),
                           Comment = dt.Rows[i]["Comment"].ToString(),
                           Ptypeid = dt.Rows[i]["Ptypeid"].ToString(),
                           PuserCode = dt.Rows[i]["PuserCode"].ToString(),
                           Pfullname = dt.Rows[i]["Pfullname"].ToString(),

                           Stypeid = dt.Rows[i]["Stypeid"].ToString(),
                           Susercode = dt.Rows[i]["Susercode"].ToString(),
                           Sfullname = dt.Rows[i]["Sfullname"].ToString(),

                           BeforeData = dt.Rows[i]["BeforeData"].ToString(),
                           PStandard = dt.Rows[i]["PStandard"].ToString(),
                           PType = dt.Rows[i]["PType"].ToString(),

                       });
            }
            return reportList;
            #endregion
        }
        #endregion
    }
}
