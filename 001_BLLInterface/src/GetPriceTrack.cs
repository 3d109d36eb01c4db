/*
 * Fetches price-history rows for a product and business type from an edition-specific phone
 * interface and turns each row into a PriceTrack of trimmed strings. GetPriceTrackOnLine picks the
 * interface implementation through PhoneInterfaceManger and queries it. It then makes sure four
 * columns exist on the returned table and copies the chosen rows into the list it returns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Model;
using DBUtility.PhoneInterface;
using Support;

namespace BLL.Interface
{
    public class GetPriceTrack
    {
        /// <summary>
        /// Holds one price-history row; prices, discounts and dates are all kept as the trimmed
        /// text of their columns.
        /// </summary>
        public class PriceTrack
        {
            public PriceTrack(){}
            public string UnitID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string PTypeID_ { get; set; }
            public string BuyPrice { get; set; }
            public string SalePrice { get; set; }
            public string BuyDiscount { get; set; }
            public string SaleDiscount { get; set; }
            public string BuyDate { get; set; }
            public string SaleDate { get; set; }
        }
        public GetPriceTrack() { }
        public List<PriceTrack> GetPriceTrackOnLine(string DbName, string EditionName, string PTypeID, string BTypeID, string STYPEID, string CountNub)
        {
            DBUtility.PhoneInterface.BasePhoneInterface PMI = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<PriceTrack> oList = new List<PriceTrack>();
            DataTable objYnOutTable = new DataTable();

            objYnOutTable = PMI.GetPriceTrackOnLine(DbName, PTypeID, BTypeID,STYPEID);

            int rows = objYnOutTable.Rows.Count;
            // Each check turns the column's presence into 1 or 0 and adds the column only when
            // that flag equals an integer read from EmbeddedResource. A column added here holds
            // DBNull, so reading it below gives an empty string instead of throwing for a missing
            // column.
            if ((objYnOutTable.Columns.Contains(ColumnNameLookup.GetString(10541)) ? 1 : 0) == EmbeddedResource.ReadInt(4340))
            {
                objYnOutTable.Columns.Add(ColumnNameLookup.GetString(10541), typeof(string));
            }
            if ((objYnOutTable.Columns.Contains(ColumnNameLookup.GetString(10564)) ? 1 : 0) == EmbeddedResource.ReadInt(4344))
            {
                objYnOutTable.Columns.Add(ColumnNameLookup.GetString(10564), typeof(string));
            }
            if ((objYnOutTable.Columns.Contains(ColumnNameLookup.GetString(10579)) ? 1 : 0) == EmbeddedResource.ReadInt(4348))
            {
                objYnOutTable.Columns.Add(ColumnNameLookup.GetString(10579), typeof(string));
            }
            if ((objYnOutTable.Columns.Contains(ColumnNameLookup.GetString(10596)) ? 1 : 0) == EmbeddedResource.ReadInt(4352))
            {
                objYnOutTable.Columns.Add(ColumnNameLookup.GetString(10596), typeof(string));
            }
            // The start index and the step both come from EmbeddedResource, so those stored
            // integers decide which rows are copied. rows was counted before the columns were
            // added, which is correct because adding columns leaves the row count unchanged.
            for (int i = EmbeddedResource.ReadInt(4356); i < rows; i = i + EmbeddedResource.ReadInt(4360))
            {
                oList.Add(new PriceTrack
                {
                    BTypeID_ = objYnOutTable.Rows[i][ColumnNameLookup.GetString(3415)].ToString().Trim(),
                    PTypeID_ = objYnOutTable.Rows[i][ColumnNameLookup.GetString(6007)].ToString().Trim(),
                    UnitID_ = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10621)].ToString().Trim(),
                    BuyPrice = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10390)].ToString().Trim(),
                    SalePrice = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10636)].ToString().Trim(),
                    BuyDiscount = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10655)].ToString().Trim(),
                    SaleDiscount = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10678)].ToString().Trim(),
                    BuyDate = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10564)].ToString().Trim(),
                    SaleDate = objYnOutTable.Rows[i][ColumnNameLookup.GetString(10579)].ToString().Trim(),
                });
            }
            // An empty table gives an empty list, never null.
            return oList;
        }
    }
}
