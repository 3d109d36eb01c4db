/*
 * Loads the detail lines of one bill through a phone-interface implementation chosen by edition
 * name, then returns one page of them as string-only objects. The query result is turned into a
 * DataTable, and a row window is worked out from the requested page number and the paging values
 * held in CommonVar. Each row in the window is copied column by column into a
 * yaohuodetailSaleDetailReport. The file also declares three nested data classes whose properties
 * are all strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using BLL;
using System.Data;
using DBUtility.PhoneInterface;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace BLL.Interface
{
    public partial class GetSaleDetailReport
    {
        //以下是发货单的接口
        public List<yaohuodetailSaleDetailReport> GetFZFZGetBillCourseDetail(string EditionName, string Vchcode, string CountNub, string DbName)
        {
            // EditionName chooses which BasePhoneInterface runs the query. DbName and Vchcode are
            // passed straight through to that implementation.
            BasePhoneInterface phoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            List<yaohuodetailSaleDetailReport> reportlistn = new List<yaohuodetailSaleDetailReport>();

            DataTable dt = new DataTable();
            // The converted result replaces the empty table created on the line above, so every
            // later step reads the query's rows.
            dt = DataTableHelper.DataTableForDataSet(phoneInterface.GetFZFZGetBillCourseDetail(DbName, Vchcode));

            // Adds ProductCode and ProductName as string columns when the query did not return
            // them, so the table always has both names afterwards.
            if (dt.Columns.Contains(DataBaseInfo.ProductCode) == false)
            {
                dt.Columns.Add(DataBaseInfo.ProductCode, typeof(string));
            }
            if (dt.Columns.Contains(DataBaseInfo.ProductName) == false)
            {
                dt.Columns.Add(DataBaseInfo.ProductName, typeof(string));
            }

            // Convert.ToInt32 returns 0 for a null CountNub and throws FormatException for text
            // that is not a number, before any paging happens.
            int rscout = dt.Rows.Count;
            int Cout = Convert.ToInt32(CountNub);
    
            int StartCount;
            int Endcount;

            // When the page number equals CommonVar.NullCout, a fixed window from LLPageSize to
            // EndcountMark is used instead of the page arithmetic below.
            if (Cout == Convert.ToInt32(CommonVar.NullCout.Value))
            {
                StartCount = Convert.ToInt32(CommonVar.LLPageSize.Value);
                Endcount = Convert.ToInt32(CommonVar.EndcountMark.Value);
            }
            else
            {
                // The window is half-open, [StartCount, Endcount). The start is PageSize times
                // (Cout minus SubValue), less DataValue and StartDataCount. The end on the next
                // line is PageSize times Cout, less FontValue and LastDataCount. The widths of
                // consecutive pages therefore depend on how those offsets differ.
                StartCount = Convert.ToInt32(CommonVar.PageSize.Value) * (Cout - Convert.ToInt32(CommonVar.SubValue.Value)) - Convert.ToInt32(CommonVar.DataValue.Value) - Convert.ToInt32(CommonVar.StartDataCount.Value); ;
                Endcount = Convert.ToInt32(CommonVar.PageSize.Value) * Cout - Convert.ToInt32(CommonVar.FontValue.Value)-Convert.ToInt32(CommonVar.LastDataCount.Value);
            }
           
            // A start past the last row returns an empty list. A start exactly equal to the row
            // count falls through, and the loop then adds nothing.
            if (StartCount > rscout)
            {
                return reportlistn;
            }
            else
            {
                // Clamping the end to the row count lets a final partial page return only the rows
                // that exist, without indexing past the table.
                if (Endcount > rscout)
                {
                    Endcount = rscout;
                }
                for (int i = StartCount; i < Endcount; i += 1)
                {
                    // Each value is read by the column name stored in the matching CommonVar
                    // entry. A DBNull value becomes an empty string through ToString. A column
                    // name the table does not contain throws ArgumentException and stops the whole
                    // page.
                    reportlistn.Add(new yaohuodetailSaleDetailReport
                    {
                        DlyOrder = dt.Rows[i][Convert.ToString(CommonVar.DlyOrder.Value)].ToString(),
                        Vchcode = dt.Rows[i][Convert.ToString(CommonVar.Vchcode.Value)].ToString(),
                        PtypeID_ = dt.Rows[i][Convert.ToString(CommonVar.PtypeID_.Value)].ToString(),
                        PUserCode = dt.Rows[i][Convert.ToString(CommonVar.PUserCode.Value)].ToString(),
                        Pfullname = dt.Rows[i][Convert.ToString(CommonVar.Pfullname.Value)].ToString(),
                        ColorId = dt.Rows[i][Convert.ToString(CommonVar.ColorId.Value)].ToString(),
                        colorname = dt.Rows[i][Convert.ToString(CommonVar.colorname.Value)].ToString(),
                        SizeID = dt.Rows[i][Convert.ToString(CommonVar.SizeID.Value)].ToString(),
                        sizename = dt.Rows[i][Convert.ToString(CommonVar.sizename.Value)].ToString(),
                        Qty = dt.Rows[i][Convert.ToString(CommonVar.Qty.Value)].ToString(),
                        Price = dt.Rows[i][Convert.ToString(CommonVar.Price.Value)].ToString(),
                        RetailPrice = dt.Rows[i][Convert.ToString(CommonVar.RetailPrice.Value)].ToString(),
                        RetailTotal = dt.Rows[i][Convert.ToString(CommonVar.RetailTotal.Value)].ToString(),
                        Total = dt.Rows[i][Convert.ToString(CommonVar.Total.Value)].ToString(),
                        Comment = dt.Rows[i][Convert.ToString(CommonVar.Comment.Value)].ToString()
                    });
                }
                // Rows are returned in the same order as in the DataTable, and only from
                // StartCount up to the clamped end.
                return reportlistn;
            }
        }

        
        //以下是销售明细的数据SaleDetailReport相关实体类
        public class SaleDetailReport
        {
            /// <summary>
            /// Sale detail row in which every value, including quantities, prices, totals and
            /// rates, is held as a string, so any arithmetic needs conversion first.
            /// </summary>
            public string BillCode { get; set; }
            public string BillName { get; set; }
            public string BJSTypeID_ { get; set; }
            public string BJSTypeCode { get; set; }
            public string BJSTypeName { get; set; }
            public string EtypeID { get; set; }
            public string EUserCode { get; set; }
            public string EFullname { get; set; }
            public string Area { get; set; }
            public string STtypeId { get; set; }
            public string STUserCode { get; set; }
            public string STFullName { get; set; }
            public string ColorID { get; set; }
            public string SizeID { get; set; }
            public string ColorName { get; set; }
            public string SizeName { get; set; }

            public string BillDate { get; set; }
            public string BTypeID_ { get; set; }
            public string BuserCode { get; set; }
            public string UserCode { get; set; }
            public string BTypeName { get; set; }
            public string PTypeID_ { get; set; }
            public string PTypeCode { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string PTypeName { get; set; }
            public string Type { get; set; }
            public string Unit { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string MTotal { get; set; }
            public string MlRate { get; set; }
            public string sUnitQty { get; set; }
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public string SumMTotal { get; set; }
            public string SumMlRate { get; set; }
        }

        //以下是要货单的接口
        public class yaohuoSaleDetailReport
        {
            /// <summary>
            /// Order-bill header fields kept as plain strings. The numbered InputNO/InputName pairs
            /// and the second KtypeID/KFullname pair are separate properties, not a collection.
            /// </summary>
            public string BillNumberId { get; set; }
            public string BillDate { get; set; }
            public string BillCode { get; set; }
            public string BillTypeID { get; set; }
            public string BillTypeName { get; set; }
            public string BillType { get; set; }
            public string InputNO1 { get; set; }
            public string InputName1 { get; set; }
            public string InputNO2 { get; set; }
            public string InputName2 { get; set; }
            public string InputNO3 { get; set; }
            public string InputName3 { get; set; }
            public string InputNO4 { get; set; }
            public string InputName4 { get; set; }
            public string KtypeID { get; set; }
            public string KFullname { get; set; }

            public string InputNO { get; set; }
            public string InputName { get; set; }

            public string KtypeID2 { get; set; }
            public string KFullname2 { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
            public string COMMENT { get; set; }
            public string Summary { get; set; }
            public string STypeID_ { get; set; }
            public string STypeName { get; set; }
            public string SaveDate { get; set; }
        }

        //以下是发货单的数据的相关的实体类
        public class yaohuodetailSaleDetailReport
        {
            /// <summary>
            /// These properties line up one-to-one with the columns that GetFZFZGetBillCourseDetail
            /// copies. Renaming one means changing the initializer there too.
            /// </summary>
            public string DlyOrder { get; set; }
            public string Vchcode { get; set; }
            public string PtypeID_ { get; set; }
            public string PUserCode { get; set; }
            public string Pfullname { get; set; }
            public string ColorId { get; set; }
            public string colorname { get; set; }
            public string SizeID { get; set; }
            public string sizename { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string RetailPrice { get; set; }
            public string RetailTotal { get; set; }
            public string Total { get; set; }
            public string Comment { get; set; }
        }

    }
}
