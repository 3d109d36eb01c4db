/*
 * Builds one page of a sales detail report from a DataTable fetched through an edition-specific
 * phone interface. GetFZList picks the interface by EditionName, loads the rows, and adds any
 * missing optional columns as empty string columns. It then sums four numeric columns across the
 * whole table, not just the page. Finally it slices out up to 1000 rows for the requested page and
 * maps each one to a SaleDetailReport, stamping the same grand totals on every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// CountNub is the 1-based page number; PNum, BNum and ENum are not read here. Returns an
        /// empty list when the page starts at or past the end of the data.
        /// </summary>
        public List<SaleDetailReport> GetFZList(string EditionName,string sortid, string stypeid_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_,
            string CountNub, string UserId, string PNum, string BNum, string ENum, string DbName)
        {
            #region
            // The concrete BasePhoneInterface comes from EditionName, so the same paging and
            // mapping code serves every edition.
            BasePhoneInterface BPI = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<SaleDetailReport> list = new List<SaleDetailReport>();
            // The last three arguments are passed as empty strings.
            DataTable dt = BPI.GetFZSaleDetailReport(DbName, sortid, stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, "", "", "");
            // Each optional column is added when the source table lacks it, so the row indexers
            // below find it instead of throwing. Added columns hold DBNull, which ToString turns
            // into an empty field value.
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("PDfullname"))
            {
                dt.Columns.Add("PDfullname", typeof(string));
            }
            if (!dt.Columns.Contains("SizeName"))
            {
                dt.Columns.Add("SizeName", typeof(string));
            }
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("PArea"))
            {
                dt.Columns.Add("PArea", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("BillCode"))
            {
                dt.Columns.Add("BillCode", typeof(string));
            }
            if (!dt.Columns.Contains("BillName"))
            {
                dt.Columns.Add("BillName", typeof(string));
            }
            if (!dt.Columns.Contains("SaleBillCode"))
            {
                dt.Columns.Add("SaleBillCode", typeof(string));
            }
            if (!dt.Columns.Contains("EArea"))
            {
                dt.Columns.Add("EArea", typeof(string));
            }
            if (!dt.Columns.Contains("客户类别"))
            {
                dt.Columns.Add("客户类别", typeof(string));
            }
            if (!dt.Columns.Contains("EtypeID"))
            {
                dt.Columns.Add("EtypeID", typeof(string));
            }
            if (!dt.Columns.Contains("EUserCode"))
            {
                dt.Columns.Add("EUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("EfullName"))
            {
                dt.Columns.Add("EfullName", typeof(string));
            }
            if (!dt.Columns.Contains("Area"))
            {
                dt.Columns.Add("Area", typeof(string));
            }
            if (!dt.Columns.Contains("STtypeId"))
            {
                dt.Columns.Add("STtypeId", typeof(string));
            }
            if (!dt.Columns.Contains("STUserCode"))
            {
                dt.Columns.Add("STUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }
            if (!dt.Columns.Contains("MTotal"))
            {
                dt.Columns.Add("MTotal", typeof(string));
            }
            if (!dt.Columns.Contains("MlRate"))
            {
                dt.Columns.Add("MlRate", typeof(string));
            }
            if (!dt.Columns.Contains("sUnitQty"))
            {
                dt.Columns.Add("sUnitQty", typeof(string));
            }
            #endregion
            // The row count is taken after the column block, which adds columns but never rows.
            int nub = dt.Rows.Count;
            
            // Convert.ToInt32 throws on non-numeric text, so CountNub must be an integer string.
            int pagenub = Convert.ToInt32(CountNub);
            int start, end;
            // Page 0 gets start 2000 and end 1999. With fewer than 2000 rows the early return
            // fires; otherwise start exceeds end and the mapping loop adds nothing. Either way
            // page 0 yields an empty list.
            if (pagenub == 0)
            {
                start = 2000;
                end = 1999;
            }
            else
            {
                // Pages are 1000 rows wide and end is exclusive. For example, page 3 gives start
                // 2000 and end 3000.
                start = (pagenub - 1) * 1000;
                end = 1000 * pagenub ;
            }
            // When start equals nub, the check passes but end is clamped to nub, so the loop runs
            // zero times and the list is still empty.
            if ((start > nub))
            {

                return list;
            }
            else
            {
                // Clamping keeps the last partial page in bounds. With 2500 rows, page 3 maps rows
                // 2000 through 2499.
                if (end > nub)
                {
                    end = nub;
                }
                // Grand totals: sumnub holds Qty, ss0 Total, ss1 MTotal and ss3 MlRate.
                double sumnub = 0;
                double ss0 = 0;
                double ss1 = 0;
                double ss3 = 0;
                // This loop covers every row regardless of page, so each page reports the same
                // whole-report sums.
                for (int i = 0; i <  dt.Rows.Count; i++)
                {

                    // Blank values are skipped before conversion. Total and Qty are not in the
                    // column block, so the source table must supply them or the indexer throws.
                    if (string.IsNullOrEmpty(dt.Rows[i]["Total"].ToString().Trim()) == false)
                    {
                        ss0 += PDA.ValidateHelper.Validator.TypeToDoubleZero(dt.Rows[i]["Total"].ToString().Trim());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[i]["Qty"].ToString().Trim()) == false)
                    {
                        sumnub += PDA.ValidateHelper.Validator.TypeToDoubleZero(dt.Rows[i]["Qty"].ToString().Trim());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[i]["MTotal"].ToString().Trim()) == false)
                    {
                        ss1 += PDA.ValidateHelper.Validator.TypeToDoubleZero(dt.Rows[i]["MTotal"].ToString().Trim());
                    }

                    if (string.IsNullOrEmpty(dt.Rows[i]["MlRate"].ToString().Trim()) == false)
                    {
                        ss3 += PDA.ValidateHelper.Validator.TypeToDoubleZero(dt.Rows[i]["MlRate"].ToString().Trim());
                    }

                }
                // Only rows in the half-open range from start to end are mapped.
                for (int i = start; i < end; i += 1)
                {

                    // Fields not in the column block, such as BTypeName, BillDate, PtypeCode,
                    // Price and Unit, must come from the source table. The indexers are
                    // case-insensitive, which lets "EfullName" and "PtypeID_" match. The four Sum
                    // properties are copied onto every item.
                    list.Add(new SaleDetailReport
                    {
                        BillCode = dt.Rows[i]["BillCode"].ToString().Trim(),
                        BillName = dt.Rows[i]["BillName"].ToString().Trim(),
                        BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                        BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                        BuserCode = dt.Rows[i]["BuserCode"].ToString().Trim(),
                        EtypeID = dt.Rows[i]["EtypeID"].ToString().Trim(),
                        EUserCode = dt.Rows[i]["EUserCode"].ToString().Trim(),
                        EFullname = dt.Rows[i]["EfullName"].ToString().Trim(),
                        STtypeId = dt.Rows[i]["STtypeId"].ToString().Trim(),
                        STUserCode = dt.Rows[i]["STUserCode"].ToString().Trim(),
                        STFullName = dt.Rows[i]["STFullName"].ToString().Trim(),
                        BillDate = dt.Rows[i]["BillDate"].ToString().Trim(),
                        PTypeID_ = dt.Rows[i]["PtypeID_"].ToString().Trim(),
                        PTypeCode = dt.Rows[i]["PtypeCode"].ToString().Trim(),
                        Area = dt.Rows[i]["Area"].ToString().Trim(),
                        PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                        PType = dt.Rows[i]["PType"].ToString().Trim(),
                        PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                        Type = dt.Rows[i]["Type"].ToString().Trim(),
                        SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                        SizeName = dt.Rows[i]["SizeName"].ToString().Trim(),
                        ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                        ColorName = dt.Rows[i]["ColorName"].ToString().Trim(),
                        Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                        Price = dt.Rows[i]["Price"].ToString().Trim(),
                        Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                        Total = dt.Rows[i]["Total"].ToString().Trim(),
                        MTotal = dt.Rows[i]["MTotal"].ToString().Trim(),
                        MlRate = dt.Rows[i]["MlRate"].ToString().Trim(),
                        sUnitQty = dt.Rows[i]["sUnitQty"].ToString().Trim(),
                        SumQty = sumnub.ToString(),
                        SumTotal = ss0.ToString(),
                        SumMTotal = ss1.ToString(),
                        SumMlRate = ss3.ToString(),

                    });
                }
                // The list holds at most 1000 items, in the table's row order.
                return list;
            }
        }
    }
}
