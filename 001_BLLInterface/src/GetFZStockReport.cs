/*
 * Builds paged stock reports for products from three tables returned by a version-specific
 * interface chosen by EditionName: a product table, Kdt with quantity rows per product and KType,
 * and Pdt with a KType list. Each public method keeps one 20-row page of product rows and attaches
 * the Kdt rows whose PTypeID_ matches that product. GetFZStockAreaReportList first passes the
 * product table through DbHelperSQLAX.odp and gives every item the same comma-joined KType IDs and
 * names taken from Pdt. GetFZStockAreaDetailReportList uses the table as returned and copies the
 * caller's ColorID and SizeID into each item. The nested classes are plain result records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Interface
{
    public class GetFZStockReport
    {
        /// <summary>服装库存分布明细: the products under PTypeID_ with their stock per store, 20 a page</summary>
        public List<GetFZStockAreaDetailReport> GetFZStockAreaDetailReportList(string EditionName, string DbName, string LoginID, string STypeID_, string KTypeID_, string PTypeID_, string ColorID, string SizeID, string CountNub, int j)
        {
            // Kdt and Pdt start empty and are filled by the interface call through its ref
            // parameters.
            DataTable Kdt = new DataTable(), Pdt = new DataTable();
            DataTable table = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetFZStockAreaReportList(DbName, LoginID, STypeID_, KTypeID_, PTypeID_, j, ref Kdt, ref Pdt);
            List<GetFZStockAreaDetailReport> list = new List<GetFZStockAreaDetailReport>();
            // Convert.ToInt32 gives 0 for a null string, so a null page number still resolves to
            // page 1 through Math.Max, as do 0 and negative values; text that is not a number
            // throws FormatException.
            int page = Math.Max(Convert.ToInt32(CountNub), 1);
            // Both bounds are checked, so a short last page stops at the final row. With 45 rows,
            // page 3 gives rows 40 to 44, and page 4 gives an empty list.
            for (int i = 20 * (page - 1); i < table.Rows.Count && i < 20 * page; i++)
            {
                DataRow r = table.Rows[i];
                List<Detail> cd = new List<Detail>();
                // Single quotes in the ID are doubled so they cannot end the string literal in the
                // DataTable.Select filter expression.
                foreach (DataRow k in Kdt.Select("PTypeID_='" + r["PTypeID_"].ToString().Replace("'", "''") + "'"))
                    cd.Add(new Detail { KTypeID_ = k["KTypeID_"].ToString(), KTypeName = k["KTypeName"].ToString(), Qty = k["Qty"].ToString(), Total = k["251"].ToString() });
                list.Add(new GetFZStockAreaDetailReport { PTypeID_ = r["PTypeID_"].ToString(), PTypeCode = r["PTypeCode"].ToString(), PTypeName = r["PTypeName"].ToString(), Unit = r["Unit"].ToString(), ColorID = ColorID, SizeID = SizeID, Qty = Convert.ToDouble(r["Qty"]), Total = Convert.ToDouble(r["Total"]), Detail = cd });
            }
            return list;
        }
        public GetFZStockReport()
        { }
        public List<GetFZStockAreaReport> GetFZStockAreaReportList(string EditionName, string DbName, string LoginID, string STypeID_, string KTypeID_, string PTypeID_, int CountNub, int j)
        {
            // The interface object depends only on EditionName. The database, login and type
            // filters are passed through to its query unchanged.
            DBUtility.PhoneInterface.BasePhoneInterface ill = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetFZStockAreaReport> list = new List<GetFZStockAreaReport>();
            DataTable table = new DataTable("");
            DataTable Kdt = new DataTable("");
            DataTable Pdt = new DataTable("");
            table = DBUtility.DbHelperSQLAX.odp(ill.GetFZStockAreaReportList(DbName, LoginID, STypeID_, KTypeID_, PTypeID_, j, ref Kdt, ref Pdt));

            int Count = table.Rows.Count;
            // The loop below indexes rows directly, so k and l must lie within the table for the
            // page number given.
            int CountPageNub = Convert.ToInt32(CountNub);
            int k, l;

            #region 算法
            // Page 1 gives the same k=0 and l=20 as the general formula below.
            if (CountPageNub == 1)
            {
                k = 0;
                l = 20;
            }
            else
            {
                // Pages after the first start at row 20*(page-1) and stop before 20*page.
                // Page 3 gives k=40 and l=60, which is rows 40 to 59. Page 1 covers rows 0 to 19.
                k = 20 * (CountPageNub - 1);
                l = 20 * CountPageNub;
            }
            #endregion

            // When k equals Count, this check passes but the loop below runs zero times, so the
            // result is still an empty list.
            if (k > Count)
            {
                return list;
            }
            if (l > Count)
            {
                // Clipping the end keeps a partial page in range. With 45 rows on page 3, l drops
                // from 60 to 45, so only rows 40 to 44 are read.
                l = Count;
            }

            string Keys = "";
            string Names = "";
            // Without this guard, Substring on an empty string would get length -1 and throw. With
            // no Pdt rows, Keys and Names stay empty.
            if (Pdt.Rows.Count > 0)
            {
                for (int r = 0; r < Pdt.Rows.Count; r += 1)
                {
                    Keys = Keys + DBUtility.TypeConverter.ObjectToString(Pdt.Rows[r]["KTypeID_"]) + ",";
                    Names = Names + DBUtility.TypeConverter.ObjectToString(Pdt.Rows[r]["KTypeName"]) + ",";
                }
                // This drops the trailing comma, so two KTypes A and B give "A,B".
                Keys = Keys.Substring(0, Keys.Length - 1);
                Names = Names.Substring(0, Names.Length - 1);
            }
            string nn = "";
            for (int i = k; i < l; i += 1)
            {
                List<Detail> cd = new List<Detail>();
                nn = DBUtility.TypeConverter.ObjectToString(table.Rows[i]["PTypeID_"]);
                // Kdt is scanned in full for every product on the page. A product with no matching
                // rows gets an empty Detail list, not null.
                for (int q = 0; q < Kdt.Rows.Count; q += 1)
                {
                    if (nn == DBUtility.TypeConverter.ObjectToString(Kdt.Rows[q]["PTypeID_"]))
                    {
                        cd.Add(new Detail
                        {
                            KTypeID_ = DBUtility.TypeConverter.ObjectToString(Kdt.Rows[q]["KTypeID_"]),
                            KTypeName = DBUtility.TypeConverter.ObjectToString(Kdt.Rows[q]["KTypeName"]),
                            Qty = DBUtility.TypeConverter.ObjectToString(Kdt.Rows[q]["Qty"]),
                            Total = DBUtility.TypeConverter.ObjectToString(Kdt.Rows[q]["251"])
                        });
                    }
                }
                list.Add(new GetFZStockAreaReport
                {
                    PTypeID_ = DBUtility.TypeConverter.ObjectToString(table.Rows[i]["PTypeID_"]),
                    Sonnum = DBUtility.TypeConverter.ObjectToString(table.Rows[i]["889"]),
                    PTypeCode = DBUtility.TypeConverter.ObjectToString(table.Rows[i]["898"]),
                    PTypeName = DBUtility.TypeConverter.ObjectToString(table.Rows[i]["897"]),
                    KTypeIDs = Keys,
                    KTypeNames = Names,
                    Unit = "",
                    Qty = Convert.ToDouble(DBUtility.TypeConverter.ObjectToString(table.Rows[i]["Qty"]) == "" ? "0" : DBUtility.TypeConverter.ObjectToString(table.Rows[i]["Qty"])),
                    Total = Convert.ToDouble(DBUtility.TypeConverter.ObjectToString(table.Rows[i]["251"]) == "" ? "0" : DBUtility.TypeConverter.ObjectToString(table.Rows[i]["251"])),
                    Detail = cd
                });
            }
            return list;
        }
        /// <summary>
        /// One product row of the summary report. KTypeIDs and KTypeNames hold the same Pdt list
        /// for every item in a result.
        /// </summary>
        public class GetFZStockAreaReport
        {
            public GetFZStockAreaReport()
            { }
            public string PTypeID_
            {
                get;
                set;
            }
            public string Sonnum
            {
                get;
                set;
            }
            public string PTypeCode
            {
                get;
                set;
            }
            public string PTypeName
            {
                get;
                set;
            }
            public string KTypeIDs
            {
                get;
                set;
            }
            public string KTypeNames
            {
                get;
                set;
            }
            public string Unit
            {
                get;
                set;
            }
            public double Qty
            {
                get;
                set;
            }
            public double Total
            {
                get;
                set;
            }
            public List<Detail> Detail
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Result item of the detail method. That method never sets Sonnum, KTypeIDs, KTypeNames,
        /// ColorName or SizeName, so they stay null.
        /// </summary>
        public class GetFZStockAreaDetailReport
        {
            public GetFZStockAreaDetailReport()
            { }
            public string PTypeID_
            {
                get;
                set;
            }
            public string Sonnum
            {
                get;
                set;
            }
            public string PTypeCode
            {
                get;
                set;
            }
            public string PTypeName
            {
                get;
                set;
            }
            public string KTypeIDs
            {
                get;
                set;
            }
            public string KTypeNames
            {
                get;
                set;
            }
            public string Unit
            {
                get;
                set;
            }
            public string ColorID
            {
                get;
                set;
            }
            public string ColorName
            {
                get;
                set;
            }
            public string SizeID
            {
                get;
                set;
            }
            public string SizeName
            {
                get;
                set;
            }
            public double Qty
            {
                get;
                set;
            }
            public double Total
            {
                get;
                set;
            }
            public List<Detail> Detail
            {
                get;
                set;
            }
        }
        /// <summary>
        /// One Kdt row for a product. Qty and Total are kept as the text read from the table, not
        /// parsed as numbers.
        /// </summary>
        public class Detail
        {
            public Detail()
            { }
            public string KTypeID_
            {
                get;
                set;
            }
            public string KTypeName
            {
                get;
                set;
            }
            public string Qty
            {
                get;
                set;
            }
            public string Total
            {
                get;
                set;
            }
        }
    }
}
