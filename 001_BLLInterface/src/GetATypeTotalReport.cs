/*
 * Builds two paged account reports: a list of per-account totals and a list of per-bill detail
 * lines with increase, reduce and a running balance. Each public method picks a data backend from
 * EditionName and asks it for a DataTable. It then cuts one page of 20 rows out of that table,
 * using the 1-based page number in CountNub. Rows are copied into the nested report classes as
 * strings, and every item also carries the sums. The class keeps no fields, so the two methods
 * share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using DBUtility.PhoneInterface;


namespace BLL.Interface
{
    public class GetATypeTotalReport
    {

        public GetATypeTotalReport() { }
        /// <summary>
        /// 账目统计
        /// </summary>
        public List<ATypeTotalReport> GetList(string EditionName, string SortID, string STypeID_, string ATypeID_, string CountNub, string ANum, string UserID, string DbName,int HasDraft)
        {
            // The edition name selects the BasePhoneInterface whose query supplies the rows read
            // below.
            BasePhoneInterface smallVersion = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

           
            List<ATypeTotalReport> mList = new List<ATypeTotalReport>();

            DataTable BillInfoTable = smallVersion.GetATypeTotalReport(DbName, SortID, STypeID_, ATypeID_, ANum, UserID,HasDraft);


            int AllGroupCount = BillInfoTable.Rows.Count;
            // CountNub is the 1-based page number, and int.Parse throws FormatException when it is
            // not an integer.
            int Pagecount = int.Parse(CountNub);

            int Beginint;
            int Endint;
            // Page n covers rows 20*(n-1) up to but not including 20*n, so page 3 gives rows 40 to
            // 60. The page-1 branch yields the same 0 to 20 that the general formula would.
            if (Pagecount == 1)
            {
                //第一页开始第20条结束
                Beginint = 0;
                Endint = 20;
            }
            else
            {
                Beginint = 20 * (Pagecount - 1);
                Endint = 20 * Pagecount;

            }

            // A start beyond the row count returns the empty list; with 30 rows, page 3 starts at
            // 40 and returns nothing.
            if (Beginint > AllGroupCount)
            {
                return mList;
            }
            // The last page is clamped to the table, so with 45 rows page 3 reads rows 40 through
            // 44.
            if (Endint > AllGroupCount)
            {
                Endint = AllGroupCount;
            }
            // SumTotal adds up only the rows on this page, and empty Total cells are skipped
            // rather than parsed; Totals of 10, empty and 5.5 on a page give 15.5.
            double SumTotal = 0;
            for (int i = Beginint; i < Endint; i++)
            {

                if (BillInfoTable.Rows[i]["Total"].ToString() != "")
                {
                    SumTotal = SumTotal + double.Parse(BillInfoTable.Rows[i]["Total"].ToString());
                }



            }

            // Every item on the page gets the same SumTotal string, so a caller can read the page
            // sum from any element.
            for (int i = Beginint; i < Endint; i++)
            {
                mList.Add(new ATypeTotalReport()
                {
                    ATypeID_ = BillInfoTable.Rows[i]["ATypeID_"].ToString(),
                    ParId = BillInfoTable.Rows[i]["ParID_"].ToString(),
                    Sonnum = BillInfoTable.Rows[i]["sonnum"].ToString(),
                    ATypeName = BillInfoTable.Rows[i]["ATypeName"].ToString(),
                    Total = BillInfoTable.Rows[i]["Total"].ToString(),
                    SumTotal = SumTotal.ToString()

                });
            }



            return mList;
        }

        /// <summary>
        /// 账目明细查询
        /// </summary>
        public List<ATypeDetailTotalReport> GetDetailList(string EditionName, string BeginDate, string CountNub, string EndDate, string STypeID_, string ATypeID_, string ANum, string UserID, string DbName, int HasDraft)
        {
            BasePhoneInterface smallVersion = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);


            List<ATypeDetailTotalReport> mList = new List<ATypeDetailTotalReport>();

            DataTable BillInfoTable = new DataTable();
            DataTable Bal = new DataTable();


            // The backend query returns the bill rows and also receives Bal by ref. The bill rows
            // then pass through GetBillTypeName, and only the table it returns is read below,
            // including its BillTypeName and BillType columns.
            BillInfoTable = DBUtility.Billtype.GetBillTypeName(EditionName, smallVersion.GetATypeTotalDetailList(DbName, BeginDate, EndDate, STypeID_, ATypeID_, UserID, ref Bal, HasDraft));

            // Adding any missing OutBalance or InBalance column stops the later lookups from
            // throwing. Cells in an added column are DBNull, whose ToString is empty, so they
            // count as 0.
            if (BillInfoTable.Columns.Contains(Account_dBill.OutBalance) == false)
            {
                BillInfoTable.Columns.Add(Account_dBill.OutBalance, typeof(string));

            }

            if (BillInfoTable.Columns.Contains(Account_dBill.InBalance) == false)
            {
                BillInfoTable.Columns.Add(Account_dBill.InBalance, typeof(string));

            }
            int AllGroupCount = BillInfoTable.Rows.Count;
            // Paging uses the same 20-row pages and clamping as GetList.
            int Pagecount = int.Parse(CountNub);

            int Beginint;
            int Endint;
            if (Pagecount == 1)
            {
                //第一页开始第20条结束
                Beginint = 0;
                Endint = 20;
            }
            else
            {
                Beginint = 20 * (Pagecount - 1);
                Endint = 20 * Pagecount;

            }

            if (Beginint > AllGroupCount)
            {
                return mList;
            }
            if (Endint > AllGroupCount)
            {
                Endint = AllGroupCount;
            }


            // The running balance starts from the Total in Bal's first row, with an empty cell
            // read as 0, and it starts at 0 when Bal has no rows.
            double balance = 0.00;
            if (Bal.Rows.Count > 0)
            {
                balance = double.Parse(Bal.Rows[0]["Total"].ToString() == "" ? "0" : Bal.Rows[0]["Total"].ToString()) ;
                
            }

            //计算合计

            double OutBalance = 0;
            double InBalance = 0;
            double SumOut = 0;
            double SumIn = 0;
            // These sums run over every row of the table, not just the page. SumIncrease and
            // SumReduce are therefore the same on every page, unlike GetList's page-only SumTotal.
            for (int i = 0; i < BillInfoTable.Rows.Count; i++)
            {
                if (BillInfoTable.Rows[i][Account_dBill.OutBalance].ToString() != "")
                {
                    SumOut = SumOut + double.Parse(BillInfoTable.Rows[i][Account_dBill.OutBalance].ToString());
                }
                if (BillInfoTable.Rows[i][Account_dBill.InBalance].ToString() != "")
                {
                    SumIn = SumIn + double.Parse(BillInfoTable.Rows[i][Account_dBill.InBalance].ToString());
                }
            }

            for (int i = Beginint; i < Endint; i++)
            {


                // Empty cells are replaced by "0" before parsing, so double.Parse never receives
                // an empty string.
                OutBalance = double.Parse(BillInfoTable.Rows[i][Account_dBill.OutBalance].ToString() == "" ? "0" : BillInfoTable.Rows[i][Account_dBill.OutBalance].ToString());
                InBalance = double.Parse(BillInfoTable.Rows[i][Account_dBill.InBalance].ToString() == "" ? "0" : BillInfoTable.Rows[i][Account_dBill.InBalance].ToString());

                // OutBalance adds to the balance and InBalance subtracts from it, in row order.
                // Starting at 100 with 30 out and 10 in gives 120, which is the Balance shown on
                // this row and the start for the next row.
                balance = balance + OutBalance - InBalance;
                // BillDate is parsed with DateTime.Parse and rewritten as yyyy-MM-dd, so a cell
                // that does not parse as a date throws here. BillCode is taken from the BillID
                // column, and the sums are the whole-table values computed above.
                mList.Add(new ATypeDetailTotalReport()
                {
                    BillNumberID = BillInfoTable.Rows[i][Account_dBill.BillNumberID].ToString(),
                    BillTypeID = BillInfoTable.Rows[i][Account_dBill.BillTypeID].ToString(),
                    BillTypeName = BillInfoTable.Rows[i]["BillTypeName"].ToString(),
                    BillType = BillInfoTable.Rows[i]["BillType"].ToString(),
                    BillDate = (DateTime.Parse(BillInfoTable.Rows[i][Account_dBill.BillDate].ToString())).ToString("yyyy-MM-dd"),
                    AtypeID = BillInfoTable.Rows[i][Account_dBill.ATypeID].ToString(),
                    AfullName = BillInfoTable.Rows[i]["AfullName"].ToString(),
                    EtypeID = BillInfoTable.Rows[i][Account_dBill.ETypeID].ToString(),
                    ETypeName = BillInfoTable.Rows[i]["ETypeName"].ToString(),
                    Total = BillInfoTable.Rows[i][Account_dBill.Total].ToString(),
                    Increase = OutBalance.ToString(),
                    Reduce = InBalance.ToString(),
                    Balance = balance.ToString(),
                    BillCode = BillInfoTable.Rows[i][Account_dBill.BillID].ToString(),
                    Comment = BillInfoTable.Rows[i][Account_dBill.Comment].ToString(),
                    BTypeid = BillInfoTable.Rows[i]["Btypeid"].ToString(),
                    BTypeName = BillInfoTable.Rows[i]["Btypename"].ToString(),
                    SumIncrease = SumOut.ToString(),
                    SumReduce = SumIn.ToString()
                });
            }




            return mList;
        }

       








        /// <summary>
        /// Holds one row of the account totals list. Every value is the text of a table cell, so
        /// Total is empty when the cell was empty.
        /// </summary>
        public class ATypeTotalReport
        {
            public ATypeTotalReport() { }

            ///<summary>
            ///账户ID
            ///</summary>
            public string ATypeID_ { get; set; }

            ///<summary>
            ///上级账户ID
            ///</summary>
            public string ParId { get; set; }

            /// <summary>
            /// Copied unchanged as text from the sonnum column.
            /// </summary>
            public string Sonnum { get; set; }

            ///<summary>
            ///账户名称
            ///</summary>
            public string ATypeName { get; set; }

            /// <summary>
            ///金额
            /// </summary>
            public string Total { get; set; }

            /// <summary>
            ///汇总金额
            /// </summary>
            public string SumTotal { get; set; }



        }

        /// <summary>
        /// Holds one bill line of the detail report. Increase, Reduce and Balance hold parsed
        /// numbers as text, so an empty source cell shows as 0 in them, while Total keeps the raw
        /// cell text.
        /// </summary>
        public class ATypeDetailTotalReport
        {
            public ATypeDetailTotalReport() { }

            ///<summary>
            ///单据编号
            ///</summary>
            public string BillNumberID { get; set; }

            ///<summary>
            ///单据类型
            ///</summary>
            public string BillTypeID { get; set; }

            /// <summary>
            ///单据类型
            /// </summary>
            public string BillType { get; set; }

            /// <summary>
            ///单据类型
            /// </summary>
            public string BillTypeName { get; set; }

            /// <summary>
            ///单据日期
            /// </summary>
            public string BillDate { get; set; }

            ///<summary>
            ///账户ID_
            ///</summary>
            public string AtypeID { get; set; }

            ///<summary>
            ///账户全名
            ///</summary>
            public string AfullName { get; set; }

            ///<summary>
            ///往来单位ID
            ///</summary>
            public string EtypeID { get; set; }

            ///<summary>
            ///往来单位
            ///</summary>
            public string ETypeName { get; set; }

            ///<summary>
            ///总金额
            ///</summary>
            public string Total { get; set; }

            ///<summary>
            ///增加额
            ///</summary>
            public string Increase { get; set; }

            ///<summary>
            ///减少额
            ///</summary>
            public string Reduce { get; set; }

            /// <summary>
            ///单据编号
            /// </summary>
            public string BillCode { get; set; }

            /// <summary>
            ///说明
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            ///部门ID
            /// </summary>
            public string BTypeid { get; set; }

            /// <summary>
            ///部门
            /// </summary>
            public string BTypeName { get; set; }

            /// <summary>
            ///账户余额
            /// </summary>
            public string Balance { get; set; }

            /// <summary>
            ///增加额合计
            /// </summary>
            public string SumIncrease { get; set; }

            /// <summary>
            ///减少额合计
            /// </summary>
            public string SumReduce { get; set; }



        }










    }
}
