/*
 * Turns query results from an edition-specific phone interface into lists of string-only objects
 * for bill lines, bill attachments and three purchase statistics. Each public method picks a
 * BasePhoneInterface by EditionName and runs one query. It then copies rows into a nested class,
 * with every cell converted by ToString and trimmed. Column names come from ColumnNameLookup and
 * numeric settings from EmbeddedResource. Four of the five methods turn CountNub into a half-open
 * row window [CountMin, CountMax), clamped to the row count, and return an empty list when the
 * start lies past the end. GetList and GetProcurementDetailStat first add absent string columns so
 * the copy step can index every name, and the three statistics methods can stamp grand totals on
 * each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBUtility.PhoneInterface;
using System.Data;
using Support;

namespace BLL.Interface
{
    /// <summary>
    /// The class has no fields, so calls share no state: each method builds its own interface,
    /// table and list, and an instance can be reused or created per call.
    /// </summary>
    public class GetBusinessBillListReport
    {
        /// <summary>
        /// One line of a business bill as returned by GetList. Every property is the trimmed
        /// ToString text of one named cell, so numbers and dates keep whatever text form the cell
        /// gives, and a column the query lacked and GetList added arrives as an empty string.
        /// </summary>
        public class BusinessBillListReport
        {
            public string BillNumberID { get; set; }
            public string UnitRate { get; set; }
            public string StockUniqueID { get; set; }
            public string GoodsOrder { get; set; }
            public string GoodsNumber { get; set; }
            public string ProduceDate { get; set; }
            public string ValidDate { get; set; }
            public string Serial { get; set; }
            public string OrderID { get; set; }
            public string PTypeId { get; set; }
            public string PTypeCode { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string PTypeName { get; set; }
            public string KTypeCode { get; set; }
            public string KTypeName { get; set; }
            public string Unit { get; set; }
            public string discountmoney { get; set; }
            public string UnitQty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string Discount { get; set; }
            public string DiscountPrice { get; set; }
            public string PayMoneyAccount { get; set; }
            public string DiscountTotal { get; set; }
            public string Retailprice { get; set; }
            /// <summary>
            /// Filled from lookup 5607, the same cell that feeds PassQty when GetList treats the
            /// bill as a business bill.
            /// </summary>
            public string Remark { get; set; }
            public string BarCode { get; set; }
            public string unitID_ { get; set; }
            public string Dlyorder { get; set; }
            public string UsedType { get; set; }
            public string ColorID { get; set; }
            public string SizeID { get; set; }
            public string Color { get; set; }
            public string Size { get; set; }
            public string BillID { get; set; }
            public string Comment { get; set; }
            public string UnitNum { get; set; }
            /// <summary>
            /// Not read from a column of its own: GetList copies its local Discount value here,
            /// which is the text of lookup 498 unless IsBusiness matches lookup 5827.
            /// </summary>
            public string PassQty { get; set; }
            public string DetailType { get; set; }
            public string PreferenTotal { get; set; }
            public string BargainTotal { get; set; }
            public string KTypeID_ { get; set; }
            public string KTypeID2_ { get; set; }
            public string KTypeName2 { get; set; }
            public string PassTotal { get; set; }


        }

        /// <summary>
        /// One row of the supplier purchase statistic. SumQty and SumTotal hold the same values on
        /// every item returned by one call, so they describe the whole query result and not the
        /// row.
        /// </summary>
        public class GetProcurementSupplier
        {
            public string BTypeID_ { get; set; }
            public string ParID_ { get; set; }
            /// <summary>
            /// GetProcurementSupplierStat fills this from lookup 3432, which is the lookup
            /// ProcurementDetail uses for BTypeName.
            /// </summary>
            public string PTypeName { get; set; }
            public string Sonnum { get; set; }
            public string UserCode { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string Unit { get; set; }
            /// <summary>
            /// Grand total formatted with double.ToString, so its decimal separator follows the
            /// current culture.
            /// </summary>
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
        }

        /// <summary>
        /// One row of the goods purchase statistic. Unit comes from lookup 6043 here, while the
        /// bill and detail lists read lookup 4928. The two sum properties repeat the call-wide
        /// totals on each item.
        /// </summary>
        public class GetProcurementGoods
        {
            public string PTypeID_ { get; set; }
            public string ParID_ { get; set; }
            public string PTypeName { get; set; }
            public string Sonnum { get; set; }
            public string UserCode { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string Unit { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            /// <summary>
            /// Same value on every item of one call; see the totals loop in
            /// GetProcurementGoodsStat.
            /// </summary>
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
        }

        /// <summary>
        /// One line of the purchase detail statistic: bill header, counterpart, employee, storage,
        /// goods and colour/size data. It also carries the call-wide SumQty and SumTotal, repeated
        /// on every item.
        /// </summary>
        public class ProcurementDetail
        {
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
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            /// <summary>
            /// Filled from lookup 6280, which GetProcurementDetailStat adds as an empty column when
            /// the query does not return it.
            /// </summary>
            public string sUnitQty { get; set; }
        }

        /// <summary>
        /// One attachment record of a bill. All fields are cell text, so Data carries content only
        /// as far as the column's ToString gives it.
        /// </summary>
        public class GetBillLookFujinList
        {
            public string FileName { get; set; }
            public string Size { get; set; }
            public string Uploadid { get; set; }
            public string Uploadfullname { get; set; }
            public string Uploaddate { get; set; }
            public string Comment { get; set; }
            public string Data { get; set; } 
        }


        /// <summary>
        /// Returns one page of a bill's lines. It first maps the bill type for the edition, then
        /// queries and adds missing columns. It then works out the row window from CountNub and
        /// copies each row in the window into a BusinessBillListReport. SortID, UsedType,
        /// IsBusiness, BillNumberID and DbName pass to the query unchanged, and IsBusiness also
        /// decides what PassQty holds.
        /// </summary>
        public List<BusinessBillListReport> GetList(string EditionName, string SortID, string UsedType, string IsBusiness, string BillTypeID, string BillNumberID, string CountNub, string DbName)
        {
            // Every query in this method goes through this edition-specific implementation.
            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<BusinessBillListReport> list = new List<BusinessBillListReport>();
            DataTable dt = null;
            // GetBillTypeid translates BillTypeID for the edition. When the translation is blank
            // after trimming, the raw BillTypeID is sent to the query instead, so an unmapped type
            // id still reaches the query as given. A null result here would throw on Trim.
            string BillTypeNUb = DBUtility.Billtype.GetBillTypeid(BillTypeID, EditionName);
            if (BillTypeNUb.Trim() == "")
            {
                BillTypeNUb = BillTypeID;
            }
            // The rest of the method reads this table by column name, so it must be non-null.
            dt = bpi.GetBusinessBillListReport(DbName, SortID, UsedType, IsBusiness, BillTypeNUb, BillNumberID);

            // Convert.ToInt32 of the Contains result is 1 when the column exists and 0 when it
            // does not, and the column is added only when that number equals the resource integer.
            // Each block below repeats this for another name. Adding a name that already exists
            // makes DataColumnCollection.Add throw DuplicateNameException, and reading an absent
            // name through the DataRow indexer throws ArgumentException. New columns hold DBNull
            // in every existing row, and its ToString is an empty string.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5180))) == EmbeddedResource.ReadInt(2316))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5180), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5205))) == EmbeddedResource.ReadInt(2320))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5205), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5230))) == EmbeddedResource.ReadInt(2324))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5230), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5251))) == EmbeddedResource.ReadInt(2328))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5251), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5266))) == EmbeddedResource.ReadInt(2332))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5266), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5279))) == EmbeddedResource.ReadInt(2336))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5279), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5296))) == EmbeddedResource.ReadInt(2340))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5296), typeof(string));
            }
            // Lookup 2045 feeds Comment in the mapping below.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(2045))) == EmbeddedResource.ReadInt(2344))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(2045), typeof(string));
            }
            // Lookup 2557 feeds BillID in the mapping below.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(2557))) == EmbeddedResource.ReadInt(2348))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(2557), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5311))) == EmbeddedResource.ReadInt(2352))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5311), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5328))) == EmbeddedResource.ReadInt(2356))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5328), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5345))) == EmbeddedResource.ReadInt(2360))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5345), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5354))) == EmbeddedResource.ReadInt(2364))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5354), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5365))) == EmbeddedResource.ReadInt(2368))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5365), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5378))) == EmbeddedResource.ReadInt(2372))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5378), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5393))) == EmbeddedResource.ReadInt(2376))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5393), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5408))) == EmbeddedResource.ReadInt(2380))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5408), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5423))) == EmbeddedResource.ReadInt(2384))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5423), typeof(string));
            }
            // Lookups 4778 and 4797 feed PStandard and PType; GetProcurementDetailStat checks the
            // same two names.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(4778))) == EmbeddedResource.ReadInt(2388))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(4778), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(4797))) == EmbeddedResource.ReadInt(2392))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(4797), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5438))) == EmbeddedResource.ReadInt(2396))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5438), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5455))) == EmbeddedResource.ReadInt(2400))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5455), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5482))) == EmbeddedResource.ReadInt(2404))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5482), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5513))) == EmbeddedResource.ReadInt(2408))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5513), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5530))) == EmbeddedResource.ReadInt(2412))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5530), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5557))) == EmbeddedResource.ReadInt(2416))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5557), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5584))) == EmbeddedResource.ReadInt(2420))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5584), typeof(string));
            }
            // Lookup 5607 matters twice below: it fills Remark, and for business bills it also
            // fills PassQty.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5607))) == EmbeddedResource.ReadInt(2424))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5607), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5620))) == EmbeddedResource.ReadInt(2428))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5620), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5635))) == EmbeddedResource.ReadInt(2432))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5635), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5652))) == EmbeddedResource.ReadInt(2436))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5652), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5671))) == EmbeddedResource.ReadInt(2440))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5671), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5692))) == EmbeddedResource.ReadInt(2444))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5692), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5711))) == EmbeddedResource.ReadInt(2448))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5711), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5732))) == EmbeddedResource.ReadInt(2452))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5732), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5755))) == EmbeddedResource.ReadInt(2456))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5755), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5774))) == EmbeddedResource.ReadInt(2460))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5774), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(4928))) == EmbeddedResource.ReadInt(2464))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(4928), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5793))) == EmbeddedResource.ReadInt(2468))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5793), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(4937))) == EmbeddedResource.ReadInt(2472))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(4937), typeof(string));
            }
            // Last fill step. After it, every column read below by an id from this run exists,
            // whether or not the query returned it.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5808))) == EmbeddedResource.ReadInt(2476))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5808), typeof(string));
            }

            // Adding columns does not change the row count, so this is the number of lines the
            // query returned.
            int BusinessBillNI = dt.Rows.Count;
            // Convert.ToInt32 throws FormatException on text that is not a whole number and
            // returns 0 for a null CountNub.
            int CountNubList = Convert.ToInt32(CountNub);
            int CountMin, CountMax;
            // One page value gets fixed bounds read from the resource; every other value goes
            // through the linear formula in the else branch.
            if (CountNubList == EmbeddedResource.ReadInt(2480))
            {
                CountMin = EmbeddedResource.ReadInt(2484);
                CountMax = EmbeddedResource.ReadInt(2488);
            }
            else
            {
                // With a to g read from the resource and n = CountNubList, CountMin = a*(n-b)-c-d
                // and CountMax = e*n-f-g. Raising n by one moves the start by a rows and the end
                // by e rows, so the window slides forward page by page.
                CountMin = EmbeddedResource.ReadInt(2492) * (CountNubList - EmbeddedResource.ReadInt(2496)) - EmbeddedResource.ReadInt(2500) - EmbeddedResource.ReadInt(2504);
                CountMax = EmbeddedResource.ReadInt(2508) * CountNubList - EmbeddedResource.ReadInt(2512) - EmbeddedResource.ReadInt(2516);
            }
            // A start past the last row returns the empty list before any row is touched. A start
            // equal to the row count falls through, and the loop then runs zero times. CountMin is
            // not raised to zero, so it is used as a row index as it stands.
            if (CountMin > BusinessBillNI)
            {
                return list;
            }
            else
            {
                // The clamp keeps the last page inside the table. For example, with 45 rows and a
                // computed end of 60, CountMax becomes 45 and the last row read is index 44.
                if (CountMax > BusinessBillNI)
                {
                    CountMax = BusinessBillNI;
                }
                // Starts as the text of lookup 498. When IsBusiness does not match, it is never
                // changed, so every item gets this same text as PassQty.
                string Discount = ColumnNameLookup.GetName(498);

                // Walks the half-open window [CountMin, CountMax), stepping by a resource value,
                // so items keep the table's row order.
                for (int i = CountMin; i < CountMax; i += EmbeddedResource.ReadInt(2524))
                {
                    // For a matching IsBusiness, the local value is reread from row i on each
                    // pass. PassQty therefore carries that row's lookup 5607 cell, the same cell
                    // that fills Remark.
                    if (IsBusiness == ColumnNameLookup.GetName(5827))
                    {
                        Discount = dt.Rows[i][ColumnNameLookup.GetName(5607)].ToString().Trim();
                    }
                    // Cells from the fill run above can be empty. Lookups 5846, 5861, 5880, 2594
                    // and 5899 are not in that run, so the query must return those columns or the
                    // indexer throws.
                    list.Add(new BusinessBillListReport
                    {
                        KTypeID_ = dt.Rows[i][ColumnNameLookup.GetName(5635)].ToString().Trim(),
                        KTypeID2_ = dt.Rows[i][ColumnNameLookup.GetName(5692)].ToString().Trim(),
                        KTypeName2 = dt.Rows[i][ColumnNameLookup.GetName(5671)].ToString().Trim(),
                        Dlyorder = dt.Rows[i][ColumnNameLookup.GetName(5311)].ToString().Trim(),
                        OrderID = dt.Rows[i][ColumnNameLookup.GetName(5408)].ToString().Trim(),
                        PTypeId = dt.Rows[i][ColumnNameLookup.GetName(5846)].ToString().Trim(),
                        PTypeCode = dt.Rows[i][ColumnNameLookup.GetName(5861)].ToString().Trim(),
                        PStandard = dt.Rows[i][ColumnNameLookup.GetName(4778)].ToString().Trim(),
                        PType = dt.Rows[i][ColumnNameLookup.GetName(4797)].ToString().Trim(),
                        DetailType = dt.Rows[i][ColumnNameLookup.GetName(5230)].ToString().Trim(),
                        PTypeName = dt.Rows[i][ColumnNameLookup.GetName(5880)].ToString().Trim(),
                        KTypeCode = dt.Rows[i][ColumnNameLookup.GetName(5774)].ToString().Trim(),
                        KTypeName = dt.Rows[i][ColumnNameLookup.GetName(5652)].ToString().Trim(),
                        Unit = dt.Rows[i][ColumnNameLookup.GetName(4928)].ToString().Trim(),
                        UnitQty = dt.Rows[i][ColumnNameLookup.GetName(5793)].ToString().Trim(),
                        Price = dt.Rows[i][ColumnNameLookup.GetName(4937)].ToString().Trim(),
                        Total = dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim(),
                        Discount = (dt.Rows[i][ColumnNameLookup.GetName(5513)].ToString().Trim() == null) ? ColumnNameLookup.GetName(671) : dt.Rows[i][ColumnNameLookup.GetName(5513)].ToString().Trim(),
                        DiscountPrice = dt.Rows[i][ColumnNameLookup.GetName(5530)].ToString().Trim(),
                        ColorID = dt.Rows[i][ColumnNameLookup.GetName(5393)].ToString().Trim(),
                        SizeID = dt.Rows[i][ColumnNameLookup.GetName(5365)].ToString().Trim(),
                        Color = dt.Rows[i][ColumnNameLookup.GetName(5354)].ToString().Trim(),
                        Size = dt.Rows[i][ColumnNameLookup.GetName(5345)].ToString().Trim(),
                        UnitNum = dt.Rows[i][ColumnNameLookup.GetName(5899)].ToString().Trim(),
                        discountmoney = dt.Rows[i][ColumnNameLookup.GetName(5438)].ToString().Trim(),
                        PayMoneyAccount = dt.Rows[i][ColumnNameLookup.GetName(5482)].ToString().Trim(),
                        DiscountTotal = dt.Rows[i][ColumnNameLookup.GetName(5557)].ToString().Trim(),
                        Retailprice = dt.Rows[i][ColumnNameLookup.GetName(5584)].ToString().Trim(),
                        Remark = dt.Rows[i][ColumnNameLookup.GetName(5607)].ToString().Trim(),
                        BarCode = dt.Rows[i][ColumnNameLookup.GetName(5620)].ToString().Trim(),
                        unitID_ = dt.Rows[i][ColumnNameLookup.GetName(5423)].ToString().Trim(),
                        UsedType = dt.Rows[i][ColumnNameLookup.GetName(5328)].ToString().Trim(),
                        BillID = dt.Rows[i][ColumnNameLookup.GetName(2557)].ToString().Trim(),
                        Comment = dt.Rows[i][ColumnNameLookup.GetName(2045)].ToString().Trim(),
                        PassQty = Discount,
                        GoodsNumber = dt.Rows[i][ColumnNameLookup.GetName(5251)].ToString().Trim(),
                        Serial = dt.Rows[i][ColumnNameLookup.GetName(5266)].ToString().Trim(),
                        UnitRate = dt.Rows[i][ColumnNameLookup.GetName(5279)].ToString().Trim(),
                        PreferenTotal = dt.Rows[i][ColumnNameLookup.GetName(5205)].ToString().Trim(),
                        BargainTotal = dt.Rows[i][ColumnNameLookup.GetName(5180)].ToString().Trim(),
                        GoodsOrder = dt.Rows[i][ColumnNameLookup.GetName(5711)].ToString().Trim(),
                        ValidDate = dt.Rows[i][ColumnNameLookup.GetName(5808)].ToString().Trim(),
                        ProduceDate = dt.Rows[i][ColumnNameLookup.GetName(5732)].ToString().Trim(),
                        PassTotal = dt.Rows[i][ColumnNameLookup.GetName(5755)].ToString().Trim(),
                    });
                }
                // Holds only the rows of the requested window.
                return list;
            }

        }

        /// <summary>
        /// Lists the attachments of one bill. There is no paging and no column fill, so every
        /// column read below must be present in the first table the query returns.
        /// </summary>
        public List<GetBillLookFujinList> GetBillLookFujin(string EditionName, string DbName, string BillNumberID)
        {
            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetBillLookFujinList> list = new List<GetBillLookFujinList>();
            DataTable dt = new DataTable();
            // Only the first table of the returned DataSet is used, and it replaces the empty
            // DataTable created above.
            dt = bpi.GetBillLookFujin(DbName, BillNumberID).Tables[0];
            // Start index and step come from the resource. The bound is the full row count, so all
            // rows from the start index are copied.
            for (int i = EmbeddedResource.ReadInt(2528); i < dt.Rows.Count; i += EmbeddedResource.ReadInt(2532))
            {
                // Size reads lookup 5345, the same name GetList uses for its Size property.
                list.Add(new GetBillLookFujinList
                {
                    FileName = dt.Rows[i][ColumnNameLookup.GetName(5914)].ToString().Trim(),
                    Size = dt.Rows[i][ColumnNameLookup.GetName(5345)].ToString().Trim(),
                    Uploadid = dt.Rows[i][ColumnNameLookup.GetName(5931)].ToString().Trim(),
                    Uploadfullname = dt.Rows[i][ColumnNameLookup.GetName(5948)].ToString().Trim(),
                    Uploaddate = dt.Rows[i][ColumnNameLookup.GetName(5977)].ToString().Trim(),
                    Comment = dt.Rows[i][ColumnNameLookup.GetName(3278)].ToString().Trim(),
                    Data = dt.Rows[i][ColumnNameLookup.GetName(5998)].ToString().Trim()
                });
            }
            // Empty when the first table has no rows from the start index on.
            return list;

        }


        /// <summary>
        /// Returns one page of goods purchase statistics. Date range, type filters, j, UserId and
        /// NotZero go to the query unchanged, and CountNub selects the page as in GetList. When the
        /// row count passes a resource threshold, quantity and amount are totalled over all rows
        /// and attached to every item.
        /// </summary>
        public List<GetProcurementGoods> GetProcurementGoodsStat(string EditionName, string DbName, string StartDate, string EndDate, string PTypeId, string BTypeId,
            string ETypeId, string KTypeId, string stypeId, string STypeID_, int j, string CountNub, string UserId, int NotZero)
        {
            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetProcurementGoods> list = new List<GetProcurementGoods>();
            DataTable dt = new DataTable();
            // Only the first table of the result is read.
            dt = bpi.GetProcurementGoodsStat(DbName, StartDate, EndDate, PTypeId, BTypeId,
                 ETypeId, KTypeId, stypeId,
                STypeID_, j, UserId, NotZero).Tables[0];

            // The row count decides both the empty-page exit and whether totals are computed.
            int ProcurementGoodsStat = dt.Rows.Count;
            // Same parsing rule as GetList: non-numeric text throws and null becomes page 0.
            int CountNubList = Convert.ToInt32(CountNub);
            int CountMin, CountMax;
            if (CountNubList == EmbeddedResource.ReadInt(2536))
            {
                CountMin = EmbeddedResource.ReadInt(2540);
                CountMax = EmbeddedResource.ReadInt(2544);
            }
            else
            {
                // Same linear window as GetList, CountMin = a*(n-b)-c-d and CountMax = e*n-f-g,
                // but with its own resource values.
                CountMin = EmbeddedResource.ReadInt(2548) * (CountNubList - EmbeddedResource.ReadInt(2552)) - EmbeddedResource.ReadInt(2556) - EmbeddedResource.ReadInt(2560);
                CountMax = EmbeddedResource.ReadInt(2564) * CountNubList - EmbeddedResource.ReadInt(2568) - EmbeddedResource.ReadInt(2572);
            }
            // A start beyond the last row gives an empty list, and no totals are computed on that
            // path.
            if (CountMin > ProcurementGoodsStat)
            {
                return list;
            }
            else
            {
                // The clamp keeps the final partial page inside the table.
                if (CountMax > ProcurementGoodsStat)
                {
                    CountMax = ProcurementGoodsStat;
                }
                // Both sums begin at resource values, and they stay at them when the threshold
                // check below fails.
                double SumQty = EmbeddedResource.ReadDouble(2576);
                double SumTotal = EmbeddedResource.ReadDouble(2584);
                // Totals are computed only when the row count exceeds the resource threshold;
                // otherwise every item carries the starting values.
                if (ProcurementGoodsStat > EmbeddedResource.ReadInt(2592))
                {
                    // This loop covers every row of the table, not just the page window, so each
                    // page reports the same totals.
                    for (int i = EmbeddedResource.ReadInt(2596); i < dt.Rows.Count; i += EmbeddedResource.ReadInt(2608))
                    {
                        if (Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim())) == EmbeddedResource.ReadInt(2600))
                        {
                            SumTotal = SumTotal + Convert.ToDouble(dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim());
                        }
                        // Same rule for the quantity column, lookup 4902, which also feeds Qty
                        // below.
                        if (Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim())) == EmbeddedResource.ReadInt(2604))
                        {
                            SumQty = SumQty + Convert.ToDouble(dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim());
                        }
                    }
                }

                // Copies only the page window. The totals are converted with double.ToString, so
                // they use current-culture formatting.
                for (int i = CountMin; i < CountMax; i += EmbeddedResource.ReadInt(2612))
                {
                    // Unit reads lookup 6043, and ParID_ and Sonnum read lookups 2991 and 3002,
                    // the same ids the supplier statistic uses.
                    list.Add(new GetProcurementGoods
                    {
                        PTypeID_ = dt.Rows[i][ColumnNameLookup.GetName(6007)].ToString().Trim(),
                        PTypeName = dt.Rows[i][ColumnNameLookup.GetName(5880)].ToString().Trim(),
                        ParID_ = dt.Rows[i][ColumnNameLookup.GetName(2991)].ToString().Trim(),
                        Sonnum = dt.Rows[i][ColumnNameLookup.GetName(3002)].ToString().Trim(),
                        UserCode = dt.Rows[i][ColumnNameLookup.GetName(6024)].ToString().Trim(),
                        Qty = dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim(),
                        Price = dt.Rows[i][ColumnNameLookup.GetName(4937)].ToString().Trim(),
                        Total = dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim(),
                        Unit = dt.Rows[i][ColumnNameLookup.GetName(6043)].ToString().Trim(),
                        PStandard = dt.Rows[i][ColumnNameLookup.GetName(4778)].ToString().Trim(),
                        PType = dt.Rows[i][ColumnNameLookup.GetName(4797)].ToString().Trim(),
                        SumQty = SumQty.ToString(),
                        SumTotal = SumTotal.ToString(),
                    });
                }
                // Items follow the table's row order within the window.
                return list;
            }
        }

        /// <summary>
        /// Returns one page of supplier purchase statistics with the same paging and totals rules
        /// as GetProcurementGoodsStat. The query takes a different argument order and an extra
        /// DTypeId filter, and rows map to GetProcurementSupplier.
        /// </summary>
        public List<GetProcurementSupplier> GetProcurementSupplierStat(string EditionName, string DbName, string stypeId, string StartDate, string EndDate,
            string KTypeId, string PTypeId, string ETypeId, string BTypeId, string DTypeId, int j, string CountNub, string UserId, int NotZero)
        {
            List<GetProcurementSupplier> list = new List<GetProcurementSupplier>();
            DataTable dt = new DataTable();
            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // The filters are passed positionally in this query's own order, which differs from
            // the method's parameter order only by where DbName goes.
            dt = bpi.GetProcurementSupplierStat(DbName, stypeId, StartDate, EndDate,
              KTypeId, PTypeId, ETypeId, BTypeId, DTypeId, j, UserId, NotZero).Tables[0];

            // Drives both the empty-page exit and the totals threshold.
            int ProcurementNub = dt.Rows.Count;
            int CountNubList = Convert.ToInt32(CountNub);
            int CountMin, CountMax;
            if (CountNubList == EmbeddedResource.ReadInt(2616))
            {
                CountMin = EmbeddedResource.ReadInt(2620);
                CountMax = EmbeddedResource.ReadInt(2624);
            }
            else
            {
                // Linear window as in the other paged methods, computed from this method's own
                // resource values.
                CountMin = EmbeddedResource.ReadInt(2628) * (CountNubList - EmbeddedResource.ReadInt(2632)) - EmbeddedResource.ReadInt(2636) - EmbeddedResource.ReadInt(2640);
                CountMax = EmbeddedResource.ReadInt(2644) * CountNubList - EmbeddedResource.ReadInt(2648) - EmbeddedResource.ReadInt(2652);
            }
            // When the start lies past the end, no rows are read and no totals are computed.
            if (CountMin > ProcurementNub)
            {
                return list;
            }
            else
            {
                if (CountMax > ProcurementNub)
                {
                    CountMax = ProcurementNub;
                }
                // Starting values for the totals; they are returned unchanged when the row count
                // does not pass the threshold.
                double SumQty = EmbeddedResource.ReadDouble(2656);
                double SumTotal = EmbeddedResource.ReadDouble(2664);
                // The totals step runs only above the resource threshold.
                if (ProcurementNub > EmbeddedResource.ReadInt(2672))
                {
                    // Runs over all rows, independent of the page, so the totals match on every
                    // page of one query.
                    for (int i = EmbeddedResource.ReadInt(2676); i < dt.Rows.Count; i += EmbeddedResource.ReadInt(2688))
                    {
                        // Amount cells are summed only when their empty check matches the resource
                        // value, and a non-numeric cell stops the call with FormatException.
                        if (Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim())) == EmbeddedResource.ReadInt(2680))
                        {
                            SumTotal = SumTotal + Convert.ToDouble(dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim());
                        }
                        // Quantity cells follow the same rule as the amount cells.
                        if (Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim())) == EmbeddedResource.ReadInt(2684))
                        {
                            SumQty = SumQty + Convert.ToDouble(dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim());
                        }
                    }
                }

                // Copies the rows of the page window, each carrying the whole-result totals.
                for (int i = CountMin; i < CountMax; i += EmbeddedResource.ReadInt(2692))
                {
                    // BTypeID_ reads lookup 3415 and PTypeName reads lookup 3432, the pair that
                    // ProcurementDetail maps to BTypeID_ and BTypeName.
                    list.Add(new GetProcurementSupplier
                    {
                        BTypeID_ = dt.Rows[i][ColumnNameLookup.GetName(3415)].ToString().Trim(),
                        PTypeName = dt.Rows[i][ColumnNameLookup.GetName(3432)].ToString().Trim(),
                        ParID_ = dt.Rows[i][ColumnNameLookup.GetName(2991)].ToString().Trim(),
                        Sonnum = dt.Rows[i][ColumnNameLookup.GetName(3002)].ToString().Trim(),
                        UserCode = dt.Rows[i][ColumnNameLookup.GetName(6052)].ToString().Trim(),
                        Qty = dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim(),
                        Price = dt.Rows[i][ColumnNameLookup.GetName(4937)].ToString().Trim(),
                        Total = dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim(),
                        Unit = dt.Rows[i][ColumnNameLookup.GetName(6043)].ToString().Trim(),
                        SumQty = SumQty.ToString(),
                        SumTotal = SumTotal.ToString()
                    });
                }
                // Row order of the table is kept.
                return list;
            }
        }

        /// <summary>
        /// Returns one page of purchase detail lines. It first adds missing optional columns as in
        /// GetList, then applies the same CountNub paging and threshold-gated totals as the other
        /// statistics. Filters, UserId, NotZero and DTypeID pass to the query unchanged.
        /// </summary>
        public List<ProcurementDetail> GetProcurementDetailStat(string EditionName, string DbName, string sortid, string stypeid_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string CountNub, string UserId, int NotZero, string DTypeID)
        {
            List<ProcurementDetail> list = new List<ProcurementDetail>();
            DataTable dt = new DataTable();
            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // Only the first table of the query's DataSet is used.
            dt = bpi.GetProcurementDetailStat(DbName, sortid, stypeid_, BeginDate, EndDate, KTypeID_,
            PTypeID_, ETypeID, BTypeID_, UserId, NotZero, DTypeID).Tables[0];



            // Same fill rule as in GetList: a column is added only when the 0-or-1 Contains result
            // equals the resource integer, and added cells read back as empty strings.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5365))) == EmbeddedResource.ReadInt(2696))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5365), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5345))) == EmbeddedResource.ReadInt(2700))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5345), typeof(string));
            }
            // Checks the same name as the first fill step. By now Contains also sees any column
            // that step added, so the Add call here cannot hit a name the first step created.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5365))) == EmbeddedResource.ReadInt(2704))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5365), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5354))) == EmbeddedResource.ReadInt(2708))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5354), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6071))) == EmbeddedResource.ReadInt(2712))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6071), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(5393))) == EmbeddedResource.ReadInt(2716))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(5393), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(4778))) == EmbeddedResource.ReadInt(2720))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(4778), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(4797))) == EmbeddedResource.ReadInt(2724))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(4797), typeof(string));
            }
            // Lookup 2333 feeds BillCode below.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(2333))) == EmbeddedResource.ReadInt(2728))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(2333), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6090))) == EmbeddedResource.ReadInt(2732))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6090), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6107))) == EmbeddedResource.ReadInt(2736))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6107), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6128))) == EmbeddedResource.ReadInt(2740))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6128), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6151))) == EmbeddedResource.ReadInt(2744))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6151), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(3231))) == EmbeddedResource.ReadInt(2748))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(3231), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6174))) == EmbeddedResource.ReadInt(2752))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6174), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6193))) == EmbeddedResource.ReadInt(2756))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6193), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6212))) == EmbeddedResource.ReadInt(2760))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6212), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6221))) == EmbeddedResource.ReadInt(2764))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6221), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6238))) == EmbeddedResource.ReadInt(2768))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6238), typeof(string));
            }
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6259))) == EmbeddedResource.ReadInt(2772))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6259), typeof(string));
            }
            // Last fill step, for the column that feeds sUnitQty.
            if (Convert.ToInt32(dt.Columns.Contains(ColumnNameLookup.GetName(6280))) == EmbeddedResource.ReadInt(2776))
            {
                dt.Columns.Add(ColumnNameLookup.GetName(6280), typeof(string));
            }


            // Row count after the fill steps; it gates the page exit and the totals.
            int PurchaseDetailStat = dt.Rows.Count;
            // Non-numeric CountNub throws FormatException and null is treated as page 0.
            int CountNubList = Convert.ToInt32(CountNub);
            int CountMin, CountMax;
            if (CountNubList == EmbeddedResource.ReadInt(2780))
            {
                CountMin = EmbeddedResource.ReadInt(2784);
                CountMax = EmbeddedResource.ReadInt(2788);
            }
            else
            {
                // Window formula shared with the other paged methods: the start moves by a rows
                // per page and the end by e rows, with all constants from the resource.
                CountMin = EmbeddedResource.ReadInt(2792) * (CountNubList - EmbeddedResource.ReadInt(2796)) - EmbeddedResource.ReadInt(2800) - EmbeddedResource.ReadInt(2804);
                CountMax = EmbeddedResource.ReadInt(2808) * CountNubList - EmbeddedResource.ReadInt(2812) - EmbeddedResource.ReadInt(2816);
            }
            // An out-of-range start returns the empty list before any row is read.
            if (CountMin > PurchaseDetailStat)
            {
                return list;
            }
            else
            {
                // Clamping keeps the last index read at rows minus one.
                if (CountMax > PurchaseDetailStat)
                {
                    CountMax = PurchaseDetailStat;
                }
                // The totals start at resource values, which are also returned if the threshold
                // check fails.
                double SumQty = EmbeddedResource.ReadDouble(2820);
                double SumTotal = EmbeddedResource.ReadDouble(2828);
                // The totals loop reads lookups 2594 and 4902 from every row, so those columns
                // must exist whenever this threshold is passed; the fill run does not add them.
                if (PurchaseDetailStat > EmbeddedResource.ReadInt(2836))
                {
                    // Walks all rows rather than the page, so the totals are whole-result values.
                    for (int i = EmbeddedResource.ReadInt(2840); i < dt.Rows.Count; i += EmbeddedResource.ReadInt(2852))
                    {
                        // Adds the amount cell when its empty check matches the resource value.
                        // Parsing follows the current culture, so text such as "1,5" is read by
                        // that culture's rules.
                        if (Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim())) == EmbeddedResource.ReadInt(2844))
                        {
                            SumTotal = SumTotal + Convert.ToDouble(dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim());
                        }
                        // Accumulates quantity under the same rule.
                        if (Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim())) == EmbeddedResource.ReadInt(2848))
                        {
                            SumQty = SumQty + Convert.ToDouble(dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim());
                        }
                    }
                }
                // Copies the window rows. Each item gets the same two total strings, formatted
                // with the current culture.
                for (int i = CountMin; i < CountMax; i += EmbeddedResource.ReadInt(2856))
                {
                    // Lookups 1071, 3415, 4909, 3432, 6007, 5861, 5880, 6297, 4928, 4902, 4937 and
                    // 2594 are not in the fill run, so the query must return them. Every other
                    // column read here may be an added, empty one.
                    list.Add(new ProcurementDetail
                    {
                        ColorID = dt.Rows[i][ColumnNameLookup.GetName(5393)].ToString().Trim(),
                        SizeID = dt.Rows[i][ColumnNameLookup.GetName(5365)].ToString().Trim(),
                        ColorName = dt.Rows[i][ColumnNameLookup.GetName(5354)].ToString().Trim(),
                        SizeName = dt.Rows[i][ColumnNameLookup.GetName(5345)].ToString().Trim(),
                        BillCode = dt.Rows[i][ColumnNameLookup.GetName(2333)].ToString().Trim(),
                        BillDate = dt.Rows[i][ColumnNameLookup.GetName(1071)].ToString().Trim(),
                        BillName = dt.Rows[i][ColumnNameLookup.GetName(6090)].ToString().Trim(),
                        BTypeID_ = dt.Rows[i][ColumnNameLookup.GetName(3415)].ToString().Trim(),
                        UserCode = dt.Rows[i][ColumnNameLookup.GetName(4909)].ToString().Trim(),
                        BTypeName = dt.Rows[i][ColumnNameLookup.GetName(3432)].ToString().Trim(),
                        BJSTypeID_ = dt.Rows[i][ColumnNameLookup.GetName(6107)].ToString().Trim(),
                        BJSTypeCode = dt.Rows[i][ColumnNameLookup.GetName(6128)].ToString().Trim(),
                        BJSTypeName = dt.Rows[i][ColumnNameLookup.GetName(6151)].ToString().Trim(),
                        EtypeID = dt.Rows[i][ColumnNameLookup.GetName(3231)].ToString().Trim(),
                        EUserCode = dt.Rows[i][ColumnNameLookup.GetName(6174)].ToString().Trim(),
                        EFullname = dt.Rows[i][ColumnNameLookup.GetName(6193)].ToString().Trim(),
                        STtypeId = dt.Rows[i][ColumnNameLookup.GetName(6221)].ToString().Trim(),
                        STUserCode = dt.Rows[i][ColumnNameLookup.GetName(6238)].ToString().Trim(),
                        STFullName = dt.Rows[i][ColumnNameLookup.GetName(6259)].ToString().Trim(),
                        PTypeID_ = dt.Rows[i][ColumnNameLookup.GetName(6007)].ToString().Trim(),
                        PTypeCode = dt.Rows[i][ColumnNameLookup.GetName(5861)].ToString().Trim(),
                        Area = dt.Rows[i][ColumnNameLookup.GetName(6212)].ToString().Trim(),
                        PStandard = dt.Rows[i][ColumnNameLookup.GetName(4778)].ToString().Trim(),
                        PType = dt.Rows[i][ColumnNameLookup.GetName(4797)].ToString().Trim(),
                        PTypeName = dt.Rows[i][ColumnNameLookup.GetName(5880)].ToString().Trim(),
                        Type = dt.Rows[i][ColumnNameLookup.GetName(6297)].ToString().Trim(),
                        Unit = dt.Rows[i][ColumnNameLookup.GetName(4928)].ToString().Trim(),
                        Qty = dt.Rows[i][ColumnNameLookup.GetName(4902)].ToString().Trim(),
                        Price = dt.Rows[i][ColumnNameLookup.GetName(4937)].ToString().Trim(),
                        Total = dt.Rows[i][ColumnNameLookup.GetName(2594)].ToString().Trim(),
                        sUnitQty = dt.Rows[i][ColumnNameLookup.GetName(6280)].ToString().Trim(),
                        SumQty = SumQty.ToString(),
                        SumTotal = SumTotal.ToString()
                    });
                }
                // Contains at most CountMax minus CountMin items, in table order.
                return list;
            }
        }
    }

}
