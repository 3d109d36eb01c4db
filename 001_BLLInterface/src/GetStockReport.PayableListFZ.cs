/*
 * Builds one page of a payables detail report. The versioned data layer returns the detail rows
 * and also fills an opening-balance table passed by ref. Any missing amount columns are added so
 * that reading them does not fail. The requested page is then cut from the rows, and each row
 * becomes a BTypeDetailReport with its payable, paid and running balance. Page size and step come
 * from the class fields limintnum, pagenum and displaynum, so calls on the same instance share
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBUtility.PhoneInterface;
namespace BLL.Interface
{
    public partial class GetStockReport:BaseInterfaceBLL
    {
        /// <summary>应付明细分页: rows a page, first row offset, row step</summary>
        int limintnum = 20, pagenum = 0, displaynum = 1;
        /// <summary>
        /// CountNub is a 1-based page number. The method returns null when the page starts past the
        /// last row, and an empty list for page 0.
        /// </summary>
        public List<BTypeDetailReport> GetPayableListfz(string EditionName, string STypeID_, string BeginDate, string EndDate, string BTypeID_, string CountNub, string DbName)
        {
            //定义返回结果
            List<BTypeDetailReport> result = new List<BTypeDetailReport>();
            //从连接名中获取DAL的信息
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);//获取当前版本的数据库连接
            //从数据库中获取当前供应商对应的数据
            DataTable tableResult = new DataTable();
            DataTable tableResult1 = new DataTable();

            // The dal call fills tableResult1 by ref, so it must run before tableResult1 is read
            // below.
            tableResult = GetBillTypeName(EditionName, dal.GetPayableListfz( DbName, STypeID_, BeginDate, EndDate, BTypeID_, ref tableResult1));
            //增加列

            if (Convert.ToInt32(tableResult.Columns.Contains("ArreBalance")) == 0)
            {
                tableResult.Columns.Add("ArreBalance", typeof(decimal));
            }

            if (Convert.ToInt32(tableResult.Columns.Contains("PayBalance")) == 0)
            {
                tableResult.Columns.Add("PayBalance", typeof(decimal));
            }
            if (Convert.ToInt32(tableResult.Columns.Contains("Payable")) == 0)
            {
                tableResult.Columns.Add("Payable", typeof(decimal));
            }
            if (Convert.ToInt32(tableResult.Columns.Contains("Reality")) == 0)
            {
                tableResult.Columns.Add("Reality", typeof(decimal));
            }
            if (Convert.ToInt32(tableResult.Columns.Contains("BeforeData")) == 0)
            {
                tableResult.Columns.Add("BeforeData", typeof(decimal));
            }
            if (Convert.ToInt32(tableResult.Columns.Contains("DiscountMoney")) == 0)
            {
                tableResult.Columns.Add("DiscountMoney", typeof(decimal));
            }
            if (Convert.ToInt32(tableResult.Columns.Contains("AverageMoney")) == 0)
            {
                tableResult.Columns.Add("AverageMoney", typeof(decimal));
            }
            if (Convert.ToInt32(tableResult.Columns.Contains("OtherMoney")) == 0)
            {
                tableResult.Columns.Add("OtherMoney", typeof(decimal));
            }                        
            var totalnum = tableResult.Rows.Count;
            var ExportPage = StringManager.StringToId(CountNub);
            int firstResult;
            int maxResult;
            // Page 0 sets both bounds to 0, so the loop does not run and the list comes back
            // empty.
            if (ExportPage == 0)
            {
                firstResult = 0;
                maxResult = 0;
            }
            else
            {
                // For example, page 2 gives firstResult 20 and maxResult 40. With 25 rows,
                // maxResult is clipped to 25 and rows 20 to 24 are returned.
                firstResult = limintnum * (ExportPage - 1) + pagenum;
                maxResult = limintnum * ExportPage;
               
            }
            // When firstResult equals totalnum, this check passes and the method returns an empty
            // list rather than null.
            if (firstResult > totalnum)
            {
                return null;
            }
            else
            {
                if (maxResult > totalnum)
                {
                    maxResult = totalnum;
                }
                double endmoney = 0;//往来总公司期初（截止查询时间，合計）                       
                double ending = 0;//截止本天为止                         
                if (tableResult1.Rows.Count > 0)
                {
                    // The opening balance is the first cell of the ref table, read as 0 when
                    // blank, with its sign flipped.
                    endmoney = -StringManager.StringToDouble(tableResult1.Rows[0][0].ToString().Trim() == "" ? "0" : tableResult1.Rows[0][0].ToString().Trim());
                }
                //表格化
                for (int i = firstResult; i < maxResult; i += displaynum)
                {
                    double Payable = StringManager.StringToDouble(tableResult.Rows[i]["Payable"].ToString().Trim() == "" ? "0" : tableResult.Rows[i]["Payable"].ToString().Trim());//非项目
                    double Reality = StringManager.StringToDouble(tableResult.Rows[i]["Reality"].ToString().Trim() == "" ? "0" : tableResult.Rows[i]["Reality"].ToString().Trim());//非项目
                    // ending starts at 0 on every call, so the running balance covers only the
                    // rows of the requested page. Each payable lowers it and each paid amount
                    // raises it.
                    ending = ending - Payable + Reality;

                    string BillType = DBUtility.Billtype.GetBillType(EditionName, tableResult.Rows[i]["BillType"].ToString());
                    result.Add(new BTypeDetailReport()
                    {
                        BillNumberId = tableResult.Rows[i]["BillNumberId"].ToString().Trim(),//单据编号ID
                        BillDate = tableResult.Rows[i]["BillDate"].ToString().Trim(),//单据日期
                        BillCode= tableResult.Rows[i]["BillCode"].ToString().Trim(),//单据编码
                        Comment = tableResult.Rows[i]["Comment"].ToString().Trim(),//备注
                        Naddtotal = Reality.ToString(),
                        BillName = tableResult.Rows[i]["BillName"].ToString().Trim(),//单据名称
                        BillType = BillType,//单据类型
                        Rectotal = Payable.ToString(),
                        Nystotal = ending.ToString(),//期存
                        BeforeData = endmoney.ToString(), //截止当前日期为止欠款 期初
                    });
                }
            }
                return result;
        }
    }
}
