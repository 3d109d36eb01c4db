/*
 * Builds one page of a business-unit statement of account. An edition-specific phone interface
 * returns the statement rows as a DataTable for the given database, store, date range and unit.
 * The code then sets known columns to string or decimal types. Finally it copies a 30-row page,
 * chosen by CountNub, into BTypeDetailReport objects, or returns null when that page starts past
 * the last row.
 */
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    public partial class GetStockReport:BaseInterfaceBLL
    {
        //获取往来账对账单
        public List<BTypeDetailReport> GetPayableListReport(string EditionName, string STypeID_, string BeginDate, string EndDate, string BTypeID_, string CountNub, string DbName)
        {
            List<BTypeDetailReport> lblconMod = new List<BTypeDetailReport>();
            // The edition name selects which BasePhoneInterface implementation runs the query, so
            // one method serves every edition the manager can return.
            DBUtility.PhoneInterface.BasePhoneInterface pp = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();

            // The query result replaces the empty table created above. The checks below expect the
            // columns BillNumberId, AuditDate, UserCode, FullName, BillCode, BillName, Comment,
            // Addtotal, Naddtotal, Rectotal, Nrectotal and BillId to exist in it.
            dt = pp.GetPayableList(DbName, STypeID_, BeginDate, EndDate, BTypeID_);
            // Each check retypes a column only when its current type name differs from the one in
            // its comparison, so a column that already matches is left unchanged.
            if (dt.Columns["BillNumberId"].DataType.ToString() != "System.Decimal")
            {
                //单据编号
                DataColumn dc2 = dt.Columns["BillNumberId"];
                dc2.DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["AuditDate"].DataType.ToString() != "System.String")
            {
                //日期
                DataColumn dc4 = dt.Columns["AuditDate"];
                dc4.DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["UserCode"].DataType.ToString() != "System.String")
            {
                //经手人编号
                DataColumn dc5 = dt.Columns["UserCode"];
                dc5.DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["FullName"].DataType.ToString() != "System.String")
            {
                //经手人名称
                DataColumn dc6 = dt.Columns["FullName"];
                dc6.DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["BillCode"].DataType.ToString() != "System.String")
            {
                //单据代码
                DataColumn dc7 = dt.Columns["BillCode"];
                dc7.DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["BillName"].DataType.ToString() != "System.String")
            {
                dt.Columns["BillName"].DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["Comment"].DataType.ToString() != "System.String")
            {
                dt.Columns["Comment"].DataType = System.Type.GetType("System.String");
            }
            if (dt.Columns["Addtotal"].DataType.ToString() != "System.Decimal")
            {
                DataColumn dc11 = dt.Columns["Addtotal"];
                dc11.DataType = System.Type.GetType("System.Decimal");
            }
            if (dt.Columns["Naddtotal"].DataType.ToString() != "System.Decimal")
            {
                DataColumn dc12 = dt.Columns["Naddtotal"];
                dc12.DataType = System.Type.GetType("System.Decimal");
            }
            if (dt.Columns["Rectotal"].DataType.ToString() != "System.Decimal")
            {
                DataColumn dc13 = dt.Columns["Rectotal"];
                dc13.DataType = System.Type.GetType("System.Decimal");
            }
            if (dt.Columns["Nrectotal"].DataType.ToString() != "System.Decimal")
            {
                dt.Columns["Nrectotal"].DataType = System.Type.GetType("System.Decimal");
            }
            if (dt.Columns["BillId"].DataType.ToString() != "System.Decimal")
            {
                DataColumn dc14 = dt.Columns["BillId"];
                dc14.DataType = System.Type.GetType("System.Decimal");
            }
            int iCounttableRow = dt.Rows.Count;
            // CountNub is read as a page number and pages hold 30 rows; page 0 and page 1 both
            // select rows 0 to 29.
            int iCount = BLLCommon.Tool.StringHandler.GetInt(CountNub);

            int iBegin = 0, iEnd = 0;
            if (iCount ==0)
            {
                iBegin = 0;
                iEnd = 30;
            }
            else
            {
                // Example: CountNub "3" gives iBegin 60 and iEnd 90, so rows 60 to 89 are
                // requested.
                iBegin = 30 * (iCount - 1);
                iEnd = 30 * iCount;
            }
            

            // A start equal to the row count yields an empty list, while a start beyond it returns
            // null. With 75 rows, page 3 is clipped to rows 60 to 74 and returns 15 items.
            if (iBegin <= iCounttableRow)
            {
                if (iEnd > iCounttableRow)
                {
                    iEnd = iCounttableRow;
                }
                // iEnd is exclusive, so a page never holds more than 30 rows.
                for (int i = iBegin; i < iEnd; i++)
                {
                    // BillType is looked up from the bill name for the given edition. The amount
                    // fields are copied with ToString, so a DBNull amount becomes an empty string.
                    // BtypeId, Nystotal and BeforeData are read without any of the type checks
                    // above.
                    lblconMod.Add(new BTypeDetailReport
                    {
                        BillNumberId = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["BillNumberId"]),

                        BillDate = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["AuditDate"]),

                        UserCode = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["UserCode"]),
                        FullName = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["FullName"]),

                        BillCode = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["BillCode"]),
                        BillType = DBUtility.Billtype.GetBillType(EditionName, BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["BillName"])),
                        BillName = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["BillName"]),
                        Comment = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["Comment"]),
                        BtypeId = BLLCommon.Tool.StringHandler.GetString(dt.Rows[i]["BtypeId"]),
                        Addtotal = dt.Rows[i]["Addtotal"].ToString(),
                        Naddtotal = dt.Rows[i]["Naddtotal"].ToString(),
                        Rectotal = dt.Rows[i]["Rectotal"].ToString(),
                        Nystotal = dt.Rows[i]["Nystotal"].ToString(),
                        BeforeData = dt.Rows[i]["BeforeData"].ToString()

                    });
                }
                // The list holds only the requested page, in table order.
                return lblconMod;
            }
            // Null means the page number lies past the end of the data. An empty list means the
            // page starts exactly at the end.
            return null;
        }
    }
}
