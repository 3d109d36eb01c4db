/*
 * Converts report tables from an edition-specific phone interface backend into lists of
 * string-valued report objects. Each method picks the backend by edition name, fetches a table in
 * which each record spans a fixed block of consecutive rows, and reads column 2 of every row in
 * that block into one field.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 报表类
    /// </summary>
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 获取应收应付报表
        /// </summary>
        public List<GetStockARTotalReports> GetStockARTotalReport(string EditionName, string DbName, string stypeid, string KTypeID_,string Loginid)
        {
            List<GetStockARTotalReports> listStockARTotalReports = new List<GetStockARTotalReports>();
            // The edition name chooses which backend implementation runs the query; the other
            // arguments are passed through unchanged.
            DBUtility.PhoneInterface.BasePhoneInterface BasePhoneInterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();

            dt = BasePhoneInterface.GetStockARTotalReport(DbName, stypeid, KTypeID_, Loginid);
            // The row count must be a multiple of five, or indexing the last incomplete block goes
            // past the end and throws.
            for (int i = 0; i < dt.Rows.Count; i = i + 5)
            {
                // Each value is parsed as a double, then appended to an empty string, so row
                // values 3 and 120.50 become Qty "3" and Total "120.5".
                listStockARTotalReports.Add(new GetStockARTotalReports() { Qty = Convert.ToDouble(dt.Rows[i][2]) + "", Total = Convert.ToDouble(dt.Rows[i + 1][2]) + "", AccountTotal = Convert.ToDouble(dt.Rows[i + 2][2]) + "", ARTotal = Convert.ToDouble(dt.Rows[i + 3][2]) + "", APTotal = Convert.ToDouble(dt.Rows[i + 4][2]) + "" });
            }
            return listStockARTotalReports;
        }

        /// <summary>
        /// 获取销售报表
        /// </summary>
        public List<GetSaleTotalReports> GetSaleTotalReport(string EditionName, string DbName, string stypeid, string BeginDate, string EndDate)
        {
            List<GetSaleTotalReports> listGetSaleTotalReports = new List<GetSaleTotalReports>();
            DBUtility.PhoneInterface.BasePhoneInterface BasePhoneInterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = BasePhoneInterface.GetSaleTotalReport(DbName, stypeid, BeginDate, EndDate);
            // Each record is a six-row block in field order: profit, pay, collection, sale total,
            // quantity, count.
            for (int i = 0; i < dt.Rows.Count; i = i + 6)
            {
                listGetSaleTotalReports.Add(new GetSaleTotalReports() { SaleProfit = Convert.ToDouble(dt.Rows[i][2]) + "", PayTotal = Convert.ToDouble(dt.Rows[i + 1][2]) + "", CollectionTotal = Convert.ToDouble(dt.Rows[i + 2][2]) + "", SaleTotal = Convert.ToDouble(dt.Rows[i + 3][2]) + "", SaleQty = Convert.ToDouble(dt.Rows[i + 4][2]) + "", SaleCount = Convert.ToDouble(dt.Rows[i + 5][2]) + "", });
            }
            return listGetSaleTotalReports;
        }
    }
}
