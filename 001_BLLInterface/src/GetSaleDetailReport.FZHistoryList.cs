/*
 * Builds one page of sale-detail report rows from a table fetched through a version-specific data
 * interface chosen by edition name. The table is first padded with any missing descriptive
 * columns, so reading every field later cannot fail on those names. Rows are then sliced into
 * pages of ten by the page number passed in CountNub and copied field by field, as strings, into
 * report objects.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DBUtility.PhoneInterface;



namespace BLL.Interface
{
    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// CountNub is a page number, not a row count: each page is a fixed ten rows, and the other
        /// filters go unchanged to the data interface.
        /// </summary>
        public List<SaleDetailReport> GetFZlxList(string EditionName, string sortid, string stypeid_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string CountNub, string UserId,string PNum,string BNum,string ENum, string DbName)
        {
            BasePhoneInterface phone = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            List<SaleDetailReport> List = new List<SaleDetailReport>();

            DataTable datable = new DataTable();

            // The new table created above is replaced by this result, so the added columns below
            // apply to whatever the interface returned.
            datable = phone.GetFZSaleDetaillxReport(DbName, sortid, stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, PNum, BNum, ENum);

            // Each column added here is empty for every row, so its field reads as an empty string
            // in the output. Columns read below but not added here (for example BTypeName, Qty,
            // Price, Total) must come from the query, or the row indexer throws.
            if (datable.Columns.IndexOf("SizeID") == -1)
            {
                datable.Columns.Add("SizeID", typeof(string));
            }
            if (datable.Columns.IndexOf("SizeName") == -1)
            {
                datable.Columns.Add("SizeName", typeof(string));
            }
            if (datable.Columns.IndexOf("ColorName") == -1)
            {
                datable.Columns.Add("ColorName", typeof(string));
            }
            if (datable.Columns.IndexOf("ColorID") == -1)
            {
                datable.Columns.Add("ColorID", typeof(string));
            }
            if (datable.Columns.IndexOf("PStandard") == -1)
            {
                datable.Columns.Add("PStandard", typeof(string));
            }
            if (datable.Columns.IndexOf("PType") == -1)
            {
                datable.Columns.Add("PType", typeof(string));
            }
            if (datable.Columns.IndexOf("BillCode") == -1)
            {
                datable.Columns.Add("BillCode", typeof(string));
            }
            if (datable.Columns.IndexOf("BillName") == -1)
            {
                datable.Columns.Add("BillName", typeof(string));
            }
            if (datable.Columns.IndexOf("EtypeID") == -1)
            {
                datable.Columns.Add("EtypeID", typeof(string));
            }
            if (datable.Columns.IndexOf("EUserCode") == -1)
            {
                datable.Columns.Add("EUserCode", typeof(string));
            }
            if (datable.Columns.IndexOf("EFullname") == -1)
            {
                datable.Columns.Add("EFullname", typeof(string));
            }
            if (datable.Columns.IndexOf("Area") == -1)
            {
                datable.Columns.Add("Area", typeof(string));
            }
            if (datable.Columns.IndexOf("STtypeId") == -1)
            {
                datable.Columns.Add("STtypeId", typeof(string));
            }
            if (datable.Columns.IndexOf("STUserCode") == -1)
            {
                datable.Columns.Add("STUserCode", typeof(string));
            }
            if (datable.Columns.IndexOf("STFullName") == -1)
            {
                datable.Columns.Add("STFullName", typeof(string));
            }
            #region 页数、页行数等相关
            int rowCount = datable.Rows.Count;
            // The page number comes from ChangeStrToInt; a result of 0 is treated as the first
            // page.
            int pageSize = GBaseDate.ChangeStrToInt(CountNub);
            int start, end;

            // Page 0 and page 1 both give rows 0 to 9.
            if (pageSize == 0)
            {
                start = 0;
                end = 10;
            }
            else
            {
                // Page n covers rows 10(n-1) up to, but not including, 10n. For example, page 3
                // gives start 20 and end 30.
                start = 10 * (pageSize - 1);
                end = 10 * pageSize;
            }

            //判断结束边界，如果大于总数则将总数赋给结尾，这是最后一页的情况
            if (start > rowCount)
                return List;
            // Clamping end makes the last page partial. With 25 rows, page 3 returns rows 20 to 24
            // (five items). With exactly 20 rows, start equals rowCount, so the earlier check does
            // not return, but the loop runs zero times.
            if (end > rowCount)
            {
                end = rowCount;
            }
            #endregion   

            // Only indexes from start up to end minus 1 are read, so the list never holds more
            // than ten items.
            for (int i = start; i < end; i = i + 1)
            {
                // ToString on a database null yields an empty string, so every field is a string
                // and none is null, whatever the source column type.
                List.Add(new SaleDetailReport
                {

                    BillCode = datable.Rows[i]["BillCode"].ToString(),
                    BillName = datable.Rows[i]["BillName"].ToString(),
                    BTypeID_ = datable.Rows[i]["BTypeID_"].ToString(),
                    BTypeName = datable.Rows[i]["BTypeName"].ToString(),
                    BuserCode = datable.Rows[i]["BuserCode"].ToString(),
                    EtypeID = datable.Rows[i]["EtypeID"].ToString(),
                    EUserCode = datable.Rows[i]["EUserCode"].ToString(),
                    EFullname = datable.Rows[i]["EFullname"].ToString(),
                    STtypeId = datable.Rows[i]["STtypeId"].ToString(),
                    STUserCode = datable.Rows[i]["STUserCode"].ToString(),
                    STFullName = datable.Rows[i]["STFullName"].ToString(),
                    BillDate = datable.Rows[i]["BillDate"].ToString(),
                    PTypeID_ = datable.Rows[i]["PTypeID_"].ToString(),
                    PTypeCode = datable.Rows[i]["PTypeCode"].ToString(),
                    Area = datable.Rows[i]["Area"].ToString(),
                    PStandard = datable.Rows[i]["PStandard"].ToString(),
                    PType = datable.Rows[i]["PType"].ToString(),
                    PTypeName = datable.Rows[i]["PTypeName"].ToString(),
                    Type = datable.Rows[i]["Type"].ToString(),
                    SizeID = datable.Rows[i]["SizeID"].ToString(),
                    SizeName = datable.Rows[i]["SizeName"].ToString(),
                    ColorID = datable.Rows[i]["ColorID"].ToString(),
                    ColorName = datable.Rows[i]["ColorName"].ToString(),
                    Qty = datable.Rows[i]["Qty"].ToString(),
                    Price = datable.Rows[i]["Price"].ToString(),
                    Unit = datable.Rows[i]["Unit"].ToString(),
                    Total = datable.Rows[i]["Total"].ToString()

                });
            }

            // The returned list is empty when the page lies past the last row or the table has no
            // rows.
            return List;
        }
    }
}
