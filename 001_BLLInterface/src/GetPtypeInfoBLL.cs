/*
 * Converts rows from a version-specific phone interface into lists of report objects for product
 * types, their units and their prices. Each method picks a backend from EditionName through
 * PhoneInterfaceManger and fetches a DataTable using the caller's database, login and filter
 * arguments. For types and units it then copies named columns into report objects as strings. Only
 * the product type list is paged, with CountNub choosing a window of up to 200 rows. The methods
 * share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBUtility.PhoneInterface;
using Support;
namespace BLL.Interface
{
    public class GetPtypeInfoBLL
    {
        public List<GetPTypeInfoListReport> GetPTypeInfoList(string EditionName,string DbName, string LoginID, string Condition, string ParID, string KTypeID, string CountNub)
        {
            BasePhoneInterface mi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            List<GetPTypeInfoListReport> list = new List<GetPTypeInfoListReport>();
            DataTable dt = new DataTable();

            dt = mi.GetPTypeInfoList(DbName, LoginID, Condition, ParID, KTypeID);

            int num_dt = dt.Rows.Count;
            // Convert.ToInt32 returns 0 for a null CountNub and throws FormatException on
            // non-numeric text, after the table has already been fetched.
            int countnub = Convert.ToInt32(CountNub);
            int startcount;
            int endcount;
            // Page 1 covers rows 0 to 199. A later page starts at 200*(page-1) and ends at
            // 200*page, and each bound is shifted back by two values read from the embedded
            // resource. For example, page 3 without those shifts covers rows 400 to 599.
            if (countnub == 1)
            {
                startcount = 0;
                endcount = 200;  //各接口每次取值，根据情况调整
            }
            else 
            {
                startcount = 200 * (countnub - 1) - EmbeddedResource.ReadInt(4436) - EmbeddedResource.ReadInt(4440);
                endcount = 200 * countnub - EmbeddedResource.ReadInt(4448) - EmbeddedResource.ReadInt(4452);
            }

            // A start beyond the row count gives an empty list. A start equal to the count passes
            // this check, but the loop then adds nothing. The end is clipped, so 250 rows on page
            // 2 (shifts aside) give rows 200 to 249.
            if (startcount > num_dt) return list;
            if (endcount > num_dt)
            {
                endcount = num_dt;
            }
            for (int i = startcount; i < endcount; i = i + 1)
            {
                // Convert.ToString turns DBNull into an empty string. A missing column name makes
                // the row indexer throw instead.
                list.Add(new GetPTypeInfoListReport
                {
                    PTypeID = Convert.ToString(dt.Rows[i]["ID"]),
                    ParID = Convert.ToString(dt.Rows[i]["ParID"]),
                    Sonnum = Convert.ToString(dt.Rows[i]["Sonnum"]),
                    PTypeCode = Convert.ToString(dt.Rows[i]["Code"]),
                    PTypeName = Convert.ToString(dt.Rows[i]["FullName"]),
                    Standard = Convert.ToString(dt.Rows[i]["Standard"]),
                    Type = Convert.ToString(dt.Rows[i]["Type"]),
                    Area = Convert.ToString(dt.Rows[i]["Place"]),
                    NamePy = Convert.ToString(dt.Rows[i]["namepy"]),
                    BarCode = Convert.ToString(dt.Rows[i]["BarCode"]),
                    Unit = Convert.ToString(dt.Rows[i]["Unit"]),
                    StockQty = "",
                    Comment = Convert.ToString(dt.Rows[i]["Remark"])
                });
            }
            return list;
        }

        public List<GetPTypeUnitListReport> GetPTypeUnitList(string EditionName,string DbName, string LoginID, string PTypeID)
        {
            BasePhoneInterface mi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetPTypeUnitListReport> list = new List<GetPTypeUnitListReport>();
            DataTable dt = new DataTable();

            dt = mi.GetPTypeUnitList(DbName, LoginID, PTypeID);

            int num_dt = dt.Rows.Count;
            // Unlike the type list, units are not paged, and every returned row becomes one
            // report.
            for (int i = 0; i < num_dt; i += 1)
            {
                list.Add(new GetPTypeUnitListReport
                {
                    PTypeID_ = Convert.ToString(dt.Rows[i]["ptypeid"]),
                    UnitID = Convert.ToString(dt.Rows[i]["unitid"]),
                    UnitName = Convert.ToString(dt.Rows[i]["unitname"]),
                    UnitNum = Convert.ToString(dt.Rows[i]["UnitNum"]),
                    UnitRate = Convert.ToString(dt.Rows[i]["UnitRate"]),
                    IsDefault = Convert.ToString(dt.Rows[i]["IsDefault"])
                });
            }
            return list;
        }

        public List<GetPTypePriceListReport> GetPTypePriceList(string EditionName,string DbName, string LoginID,string PTypeID, string UnitID)
        {
            BasePhoneInterface mi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            List<GetPTypePriceListReport> list = new List<GetPTypePriceListReport>();
            DataTable dt = new DataTable();

            dt = mi.GetPTypePriceList(DbName, LoginID,PTypeID, UnitID);

            int num_dt = dt.Rows.Count;
            for (int i = 0; i < num_dt; i += 1)
            {
                list.Add(new GetPTypePriceListReport
                {
                    PTypeID_ = "",
                    UnitID = "",
                    UnitNum = "",
                    PriceType = "",
                    SaleOrBuy = "",
                    FullName = "",
                    Price = ""
                });
            }
            return list;
        }
    }
}
