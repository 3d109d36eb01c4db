/*
 * Builds one page of a stock-by-bin report. It gets the report table through the phone interface
 * chosen by edition name and works out the page's row bounds from the requested page number. It
 * then sums quantity and total over the whole table and copies the page's rows into GetStockCargo
 * items. Every returned item carries the same whole-table sums. The numbers behind paging, loop
 * starts, steps and the row tests are read from an embedded resource.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Model;
using System.Data.SqlClient;
using Newtonsoft.Json;
using DBUtility.PhoneInterface;
using Support;

namespace BLL.Interface
{
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>The first table of a result set</summary>
        public DataTable GetDataTable(DataSet ds) { return ds.Tables[0]; }
        /// <summary>1 when the row belongs to a bin (its CargoID is set), else 0</summary>
        public int IsExistColumnName(string CargoID, string ColumnName) { return string.IsNullOrEmpty(CargoID) ? 0 : 1; }
        /// <summary>The number in the text, 0 when it holds none</summary>
        public double ChangeDecimal(string value) { return GetDecimalStr(value); }
        /// <summary>
        /// Returns an empty list when the page start lies beyond the row count; the page number
        /// arrives as text in CountNub.
        /// </summary>
        public List<GetStockCargo> GetStockCargoReport(string EditionName, string DbName, string KTypeID_, string CountNub, string LoginID, string CargoID)
        {
            List<GetStockCargo> list_ = new List<GetStockCargo>();
            var BasePhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable SelDt = GetDataTable(BasePhoneInterface.GetStockCargoReport(DbName, KTypeID_, LoginID, CargoID));
            int count = SelDt.Rows.Count;
            // int.Parse throws on empty or non-numeric CountNub before any paging is done.
            int CountInt = int.Parse(CountNub);
            int IndexInt, EndInt;
            // One page number gets fixed bounds; every other page derives both bounds linearly
            // from CountInt using factors and offsets read from the resource.
            if (CountInt == EmbeddedResource.ReadInt(6112))
            {
                IndexInt = EmbeddedResource.ReadInt(6116);
                EndInt = EmbeddedResource.ReadInt(6120);
            }
            else
            {
                IndexInt = EmbeddedResource.ReadInt(6124) * (CountInt - EmbeddedResource.ReadInt(6128)) - EmbeddedResource.ReadInt(6132) - EmbeddedResource.ReadInt(6136);
                EndInt = EmbeddedResource.ReadInt(6140) * CountInt - EmbeddedResource.ReadInt(6144) - EmbeddedResource.ReadInt(6148);
            }
            // An IndexInt equal to count passes this check, but the page loop then adds nothing
            // once EndInt is clamped to count.
            if (IndexInt > count)
            {
                return list_;
            }
            // Clamping keeps a short last page from indexing past the final row.
            if (EndInt > count)
            {
                EndInt = count;
            }
            double SumQty = EmbeddedResource.ReadDouble(6152);
            double SumTotal = EmbeddedResource.ReadDouble(6160);
            // The sums cover every row of the table whatever page is asked for, so each page
            // reports the same totals.
            for (int i = EmbeddedResource.ReadInt(6168); i < SelDt.Rows.Count; i += EmbeddedResource.ReadInt(6180))
            {
                // The Qty and Total tests compare the CargoID flag against separately read values,
                // so each sum may count a different set of rows.
                if (IsExistColumnName(SelDt.Rows[i]["CargoID"].ToString(), "Qty") == EmbeddedResource.ReadInt(6176))
                {
                    // ChangeDecimal gives 0 for text holding no number, so such cells add nothing.
                    SumQty = SumQty + ChangeDecimal(SelDt.Rows[i]["Qty"].ToString());
                }
                if (IsExistColumnName(SelDt.Rows[i]["CargoID"].ToString(), "Total") == EmbeddedResource.ReadInt(6172))
                {
                    SumTotal = SumTotal + ChangeDecimal(SelDt.Rows[i]["Total"].ToString());
                }
            }
            for (int m = IndexInt; m < EndInt; m += EmbeddedResource.ReadInt(6184))
            {
                list_.Add(new GetStockCargo
                {
                    CargoID = SelDt.Rows[m]["CargoID"].ToString(),
                    CargoName = SelDt.Rows[m]["CargoName"].ToString(),
                    PTypeID_ = SelDt.Rows[m]["PTypeID_"].ToString(),
                    PTypeCode = SelDt.Rows[m]["PTypeCode"].ToString(),
                    PTypeName = SelDt.Rows[m]["PTypeName"].ToString(),
                    Standard = SelDt.Rows[m]["Standard"].ToString(),
                    Type = SelDt.Rows[m]["Type"].ToString(),
                    Area = SelDt.Rows[m]["Area"].ToString(),
                    PerMitNo = SelDt.Rows[m]["PerMitNo"].ToString(),
                    Vendor = SelDt.Rows[m]["Vendor"].ToString(),
                    Qty = SelDt.Rows[m]["Qty"].ToString(),
                    Unit = SelDt.Rows[m]["Unit"].ToString(),
                    UQty = SelDt.Rows[m]["UQty"].ToString(),
                    SumQty = SumQty.ToString(),
                    SumTotal = SumTotal.ToString(),
                });
            }
            return list_;
        }
    }
}
