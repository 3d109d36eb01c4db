/*
 * Fetches a stock report broken down by colour and size from a phone-interface object chosen by
 * edition name, turns its JSON into a DataTable, and pages it locally into StockAreaReport items.
 * The table goes through Tools.DtJSON, where any of the listed columns that exist are retyped to
 * string. Grand totals of Qty and Total are then summed over every row before a ten-row slice is
 * copied out. Each returned item carries the same grand totals as strings, so a caller can read
 * them from any item on the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 库存报表(颜色、码数统计)
        /// </summary>
        public List<StockAreaReport> GetStockAreaReport(string EditionName, string SortID, string KTypeID_, string PTypeID_,
            string STypeID_, string CountNub, string UserId, string DbName, string CargoID, int NotZero)
        {
            // Returned as is, empty, when the requested page starts past the last row or when the
            // table has no rows.
            List<StockAreaReport> TempData = new List<StockAreaReport>();

            #region 供应商访问版本
            // The edition name picks which interface object serves the request, so every later
            // call goes through this instance.
            BasePhoneInterface BasePhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            #endregion

            #region 构造返回数据结构
            DataTable ContractTable = new DataTable();
            #endregion

            #region 数据处理
            // The caller's page number is not forwarded; a literal "0" is passed in its place, and
            // the page is cut from the returned table below. NotZero and the filter IDs go through
            // unchanged.
            ContractTable = Tools.DtJSON.JSONToDataTable(BasePhoneInterface.GetStockAreaReport(DbName, SortID, KTypeID_, PTypeID_,
            STypeID_, "0", UserId, CargoID, NotZero));
            // Each check looks for the column before setting its type, so a result that lacks a
            // column leaves it alone and the next check still runs.
            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "ColorID"))//对是否存在颜色字段进行判断
            {
                ContractTable.Columns["ColorID"].DataType = System.Type.GetType("System.String");
            }

            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "ColorName"))//对是否存在颜色字段进行判断
            {
                ContractTable.Columns["ColorName"].DataType = System.Type.GetType("System.String");
            }
            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "SizeId"))//对是否存在尺码字段进行判断
            {
                ContractTable.Columns["SizeId"].DataType = System.Type.GetType("System.String");
            }

            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "SizeName"))//对是否存在尺码字段进行判断
            {
                ContractTable.Columns["SizeName"].DataType = System.Type.GetType("System.String");
            }


            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "ParID_"))//对是否存在字段进行判断
            {
                ContractTable.Columns["ParID_"].DataType = System.Type.GetType("System.String");
            }


            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "Sonnum"))//对是否存在字段进行判断
            {
                ContractTable.Columns["Sonnum"].DataType = System.Type.GetType("System.String");
            }


            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "BarCode"))//对是否存在条码字段进行判断
            {
                ContractTable.Columns["BarCode"].DataType = System.Type.GetType("System.String");
            }

            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "AveTotal"))//对是否存在字段进行判断
            {
                ContractTable.Columns["AveTotal"].DataType = System.Type.GetType("System.String");
            }

            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "RetailPrice"))//对是否存在零售价字段进行判断
            {
                ContractTable.Columns["RetailPrice"].DataType = System.Type.GetType("System.String");
            }

            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "PStandard"))//对是否存在字段进行判断
            {
                ContractTable.Columns["PStandard"].DataType = System.Type.GetType("System.String");
            }


            if (Tools.DtJSON.isExistColumn(Tools.DtJSON.isExistTable(ContractTable), "PType"))//对是否存在字段进行判断
            {
                ContractTable.Columns["PType"].DataType = System.Type.GetType("System.String");
            }

            #endregion



            #region 构造返回PK数据
            int R_ContractTable = ContractTable.Rows.Count;//数据行数
            // CountNub arrives as text and is converted with Tools.StringHelper.StrToInt before
            // the page bounds are worked out.
            int CountNum = Tools.StringHelper.StrToInt(CountNub);
            
            #endregion
            int p_star = 0;
            int p_end = 0;
            // Page 1 is handled on its own here. It gives the same bounds as the general formula
            // below, 0 to 10.
            if (CountNum == 1)
            {
                p_star = 0;
                p_end = 10;

            }
            else
            {
                // Each page covers ten rows, so page 2 covers rows 10 to 20
                // and page 3 covers rows 20 to 30, while page 1 covers rows 0 to 10.
                p_star = 10 * (CountNum - 1);
                p_end = 10 * CountNum;
            }
            // Kept as doubles while summing and turned into strings only when each item is built.
            double SumQty = 0;
            double SumTotal = 0;
            // With 25 rows, page 4 gives p_star = 30, which is past 25, so an empty list comes
            // back. Page 3 gets past this check.
            if (p_star > R_ContractTable)
            {
                return TempData;

            }

            // Clamps the last page. With 25 rows, page 3 gives 20 to 30, and the end becomes 25,
            // so five rows are returned.
            if (p_end > R_ContractTable)
            {
               p_end=R_ContractTable;
            }

            // Totals cover every row across the whole table, not just the
            // current page, and stay zero when there are no rows.
            if (R_ContractTable > 0)
            {
                for (int i = 0; i < ContractTable.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ContractTable.Rows[i]["Total"].ToString().Trim()))
                    {
                        SumTotal += Convert.ToDouble(ContractTable.Rows[i]["Total"].ToString().Trim());
                    }
                    if (!string.IsNullOrEmpty(ContractTable.Rows[i]["Qty"].ToString().Trim()))
                    {
                        SumQty += Convert.ToDouble(ContractTable.Rows[i]["Qty"].ToString().Trim());
                    }
                }
            }

            // Each call adds every row from p_star up to p_end.
            for (int i = p_star; i < p_end; i++)
            {
                // Every field is read by column name and trimmed. A column missing from the table
                // makes the indexer throw here, unlike the type checks above, which quietly skip
                // it. SumQty and SumTotal are the whole-table totals, not the page's own.
                TempData.Add(new StockAreaReport()
                {
                    PTypeID_ = ContractTable.Rows[i]["PTypeID_"].ToString().Trim(),
                    ColorID = ContractTable.Rows[i]["ColorID"].ToString().Trim(),
                    ColorName = ContractTable.Rows[i]["ColorName"].ToString().Trim(),
                    SizeId = ContractTable.Rows[i]["SizeId"].ToString().Trim(),
                    SizeName = ContractTable.Rows[i]["SizeName"].ToString().Trim(),
                    ParID_ = ContractTable.Rows[i]["ParID_"].ToString().Trim(),
                    Sonnum = ContractTable.Rows[i]["Sonnum"].ToString().Trim(),
                    BarCode = ContractTable.Rows[i]["BarCode"].ToString().Trim(),
                    PTypeName = ContractTable.Rows[i]["PTypeName"].ToString().Trim(),
                    KTypeID_ = ContractTable.Rows[i]["KTypeID_"].ToString().Trim(),
                    KTypeName = ContractTable.Rows[i]["KTypeName"].ToString().Trim(),
                    Unit = ContractTable.Rows[i]["Unit"].ToString().Trim(),
                    Qty = ContractTable.Rows[i]["Qty"].ToString().Trim(),
                    Price = ContractTable.Rows[i]["Price"].ToString().Trim(),
                    Total = ContractTable.Rows[i]["Total"].ToString().Trim(),
                    AveTotal = ContractTable.Rows[i]["AveTotal"].ToString().Trim(),
                    RetailPrice = ContractTable.Rows[i]["RetailPrice"].ToString().Trim(),
                    PStandard = ContractTable.Rows[i]["PStandard"].ToString().Trim(),
                    PType = ContractTable.Rows[i]["PType"].ToString().Trim(),
                    SumQty = SumQty.ToString(),
                    SumTotal=SumTotal.ToString()});
            }
            // Holds at most ten items, in the table's row order.
            return TempData;
        }
    }
}
