/*
 * Fetches a stock detail report as a DataTable, turns its known columns into string columns, and
 * returns one page of rows as StockMXReport objects. GetList drives the whole flow. It takes the
 * interface object for EditionName, asks it for the table using the filter arguments, and retypes
 * each listed column with FormatColumn when ColumnExist finds it. It then works out a row window
 * from CountNub and j and maps each row in that window to the nested model. StringToInt turns text
 * into a page number or serial number, falling back to 0.
 */
using System;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using System.Data;

namespace BLL.Interface
{
    public class GetStockMXReport : BaseInterfaceBLL
    {
        /// <summary>Whether the table has the column</summary>
        public bool ColumnExist(DataTable dt, string name) { return dt.Columns.Contains(name); }
        /// <summary>Gives the column the type, converting its values (DBNull stays DBNull)</summary>
        public void FormatColumn(DataTable dt, string name, Type type)
        {
            DataColumn old = dt.Columns[name], col = new DataColumn(name + "\u0001", type);
            dt.Columns.Add(col);
            // Each value that is not DBNull goes through Convert.ChangeType, so a value that
            // cannot be converted to the target type throws out of this method.
            foreach (DataRow r in dt.Rows) r[col] = r[old] == DBNull.Value ? DBNull.Value : Convert.ChangeType(r[old], type);
            dt.Columns.Remove(old);
            col.ColumnName = name;
        }
        /// <summary>The whole number in the text, 0 when it holds none</summary>
        public int StringToInt(string value) { int i; return int.TryParse(value, out i) ? i : 0; }
        public GetStockMXReport()
        { }
        public List<StockMXReport> GetList(string EditionName, string DbName, string KTypeID_,
              string PTypeID_, string ColorID, string SizeID,
            int j, string CountNub, string LoginID, string PNum, string KNum, int NotZero, string STypeID_)
        {
            List<StockMXReport> list = new List<StockMXReport>();
            // The filter arguments go to the backend as given, except CountNub, which is used only
            // for paging below.
            BasePhoneInterface PhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();

            dt = PhoneInterface.GetStockMXReport(DbName, KTypeID_, PTypeID_, ColorID, SizeID,
              j, LoginID, PNum, KNum, NotZero, STypeID_);

            #region 去除NULL值
           
            // Each column found here is retyped to string. DBNull cells stay DBNull, and the
            // Convert.ToString calls below turn them into empty strings. A column that is absent
            // is skipped here, but the mapping below reads every one of these columns by name, so
            // a missing column makes the row indexer throw once any row is read.
            if (ColumnExist(dt, "序号"))
            {
                FormatColumn(dt, "序号", typeof(System.String));
            }

            if (ColumnExist(dt, "父商品编码"))
            {
                FormatColumn(dt, "父商品编码", typeof(System.String));
            }

            if (ColumnExist(dt, "商品编码"))
            {
                FormatColumn(dt, "商品编码", typeof(System.String));
            }

            if (ColumnExist(dt, "商品名称"))
            {
                FormatColumn(dt, "商品名称", typeof(System.String));
            }

            if (ColumnExist(dt, "颜色编码"))
            {
                FormatColumn(dt, "颜色编码", typeof(System.String));
            }

            if (ColumnExist(dt, "颜色名称"))
            {
                FormatColumn(dt, "颜色名称", typeof(System.String));
            }

            if (ColumnExist(dt, "尺码ID"))
            {
                FormatColumn(dt, "尺码ID", typeof(System.String));
            }

            if (ColumnExist(dt, "尺码名称"))
            {
                FormatColumn(dt, "尺码名称", typeof(System.String));
            }

            if (ColumnExist(dt, "单位"))
            {
                FormatColumn(dt, "单位", typeof(System.String));
            }

            if (ColumnExist(dt, "库存数量"))
            {
                FormatColumn(dt, "库存数量", typeof(System.String));
            }

            if (ColumnExist(dt, "最近进价"))
            {
                FormatColumn(dt, "最近进价", typeof(System.String));
            }

            if (ColumnExist(dt, "平均金额"))
            {
                FormatColumn(dt, "平均金额", typeof(System.String));
            }

            if (ColumnExist(dt, "零售价"))
            {
                FormatColumn(dt, "零售价", typeof(System.String));
            }

            if (ColumnExist(dt, "商品金额合计"))
            {
                FormatColumn(dt, "商品金额合计", typeof(System.String));
            }
            #endregion

            int len = dt.Rows.Count;

            // CountNub is read as a page number with 10 rows per page, and page 1 starts at row 0.
            // Text that is not a whole number gives 0.
            int pageCount = StringToInt(CountNub);

            int begin;
            int end;

            // A page number of 0, from an empty or non-numeric CountNub, gives the window 0 to 0,
            // so an empty list comes back rather than null.
            if (pageCount == 0)
            {
                begin = 0;
                end = 0;
            }
            else
            {
                // Page window, with j shifting the start within the page. For pageCount 2 and j 1,
                // begin is 10 and end is 20, so rows 10 to 19 are read; for pageCount 1 and j 3,
                // rows 2 to 9.
                begin = 10 * (pageCount - 1) + (j - 1) * 1;
                end = 10 * pageCount;
            }

            // Null is returned only when the start lies beyond the last row. When begin equals
            // len, as with page 3 of a 20-row table and j 1 (begin 20), the result is an empty
            // list instead.
            if (begin > len)
                return null;
            // The clamp lets the last page be short: with 15 rows, page 2 and j 1 read rows 10 to
            // 14.
            if (end > len)
            {
                end = len;
            }
            
            for (int i = begin; i < end; i = i + 1)
            {
                // PTypeID_ and BarCode are both filled from the same column. Sonnum passes through
                // StringToInt, so a blank or non-integer serial becomes 0. All other fields keep
                // the cell text, numbers included.
                list.Add(new StockMXReport
                {
                   PTypeID_=Convert.ToString(Convert.ToString(dt.Rows[i]["商品编码"])),
                   ParID_= Convert.ToString(Convert.ToString(dt.Rows[i]["父商品编码"])),
                   Sonnum= StringToInt(Convert.ToString(Convert.ToString(dt.Rows[i]["序号"]))),
                   BarCode=Convert.ToString(Convert.ToString(dt.Rows[i]["商品编码"])),
                   PTypeName=Convert.ToString(Convert.ToString(dt.Rows[i]["商品名称"])),
                   ColorID=Convert.ToString(Convert.ToString(dt.Rows[i]["颜色编码"])),
                   ColorName=Convert.ToString(Convert.ToString(dt.Rows[i]["颜色名称"])),
                   SizeId=Convert.ToString(Convert.ToString(dt.Rows[i]["尺码ID"])),
                   SizeName=Convert.ToString(Convert.ToString(dt.Rows[i]["尺码名称"])),
                   Unit=Convert.ToString(Convert.ToString(dt.Rows[i]["单位"])),
                   Qty= Convert.ToString(Convert.ToString(dt.Rows[i]["库存数量"])),
                   Price= Convert.ToString(Convert.ToString(dt.Rows[i]["最近进价"])),
                   AveTotal=Convert.ToString(Convert.ToString(dt.Rows[i]["平均金额"])),
                   RetailPrice=Convert.ToString(Convert.ToString(dt.Rows[i]["零售价"])),
                   Total= Convert.ToString(Convert.ToString(dt.Rows[i]["商品金额合计"]))
                });
            }

            return list;
        }

        /// <summary>
        /// Holds one report row as GetList builds it. Every property except Sonnum is a string, so
        /// quantities and prices reach callers as text.
        /// </summary>
        public class StockMXReport
        {
            public StockMXReport()
            { }
            #region Model
            public string PTypeID_
            {
                set;
                get;
            }
            public string ParID_
            {
                set;
                get;
            }
            public int Sonnum
            {
                set;
                get;
            }
            public string BarCode
            {
                set;
                get;
            }
            public string PTypeName
            {
                set;
                get;
            }
            public string ColorID 
            {
                set;
                get;
            }
            public string ColorName
            {
                set;
                get;
            }
            public string SizeId
            {
                set;
                get;
            }
            public string SizeName
            {
                set;
                get;
            }
            public string Unit
            {
                get;
                set;
            }
            public string Qty 
            {
                set;
                get;
            }
            public string Price
            {
                set;
                get;
            }
            public string AveTotal 
            {
                get;
                set;
            }
            public string RetailPrice
            {
                get;
                set;
            }
            public string Total 
            {
                set;
                get;
            }
            #endregion

        }
    }
}
