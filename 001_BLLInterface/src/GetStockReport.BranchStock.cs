/*
 * Fetches a stock table for the given edition through a versioned phone-interface object, makes
 * sure a set of string columns exists, then cuts one page of rows out of it and maps each row to a
 * StockAreaReport. Paging happens here in memory on the whole returned table, with bounds computed
 * from CountNub and integers read from EmbeddedResource. Column names come from ColumnNameLookup,
 * so the guard step and the mapping step must use the same lookup keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;
using DBUtility.PhoneInterface;
using Support;

namespace BLL.Interface
{
    /// <summary>
    /// 分店库存查询
    /// </summary>
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>
        /// Returns an empty list when the computed start lies past the last row, otherwise the rows
        /// from start up to the clamped end in table order.
        /// </summary>
        public List<StockAreaReport> GetDelarsList(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string CountNub, string LoginID, string DbName)
        {
            var mod = new List<StockAreaReport>();

            // The edition name chooses which BasePhoneInterface does the query, and it is also
            // passed on to that query.
            BasePhoneInterface BPI = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            DataTable ds = default(DataTable);

            // CountNub is not passed to the query, so the whole result set comes back and is paged
            // further down.
            ds = BPI.GetDelarsList(EditionName, SortID, KTypeID_, PTypeID_, STypeID_, LoginID, DbName);
            #region 处理字段判断是否存在如果不存在创建字段并给空值
            // Each Contains result becomes 1 or 0 through Convert.ToInt32 and is compared to a
            // stored integer, and a string column is added on a match. The guarded keys are the
            // ones later read for AveTotal, RetailPrice, SizeId, SizeName, ColorName, ColorID,
            // BarCode, ParID_, Sonnum, PStandard and PType. Any newly added column reads back as
            // an empty string in the mapping.
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(12036))) == EmbeddedResource.ReadInt(6312))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(12036), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(11592))) == EmbeddedResource.ReadInt(6316))
            {
                 //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(11592), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(11551))) == EmbeddedResource.ReadInt(6320))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(11551), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(10007))) == EmbeddedResource.ReadInt(6324))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(10007), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(6071))) == EmbeddedResource.ReadInt(6328))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(6071), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(5393))) == EmbeddedResource.ReadInt(6332))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(5393), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(5620))) == EmbeddedResource.ReadInt(6336))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(5620), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(6969))) == EmbeddedResource.ReadInt(6340))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(6969), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(3002))) == EmbeddedResource.ReadInt(6344))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(3002), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(4778))) == EmbeddedResource.ReadInt(6348))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(4778), typeof(string));
            }
            if (Convert.ToInt32(ds.Columns.Contains(ColumnNameLookup.getWord(4797))) == EmbeddedResource.ReadInt(6352))
            {
                //如果DataSource不包含字段 创建并给空值
                ds.Columns.Add(ColumnNameLookup.getWord(4797), typeof(string));
            }
            #endregion
            int Rows = ds.Rows.Count;
            // Convert.ToInt32 turns a null CountNub into 0 and throws FormatException on text that
            // is not a whole number.
            int CountNubs = Convert.ToInt32(CountNub);

            #region 出来多行多列 前台Gridiew有几行 
            int start;
            int end;
            // One stored value of CountNubs selects fixed start and end bounds instead of the
            // formula.
            if (CountNubs == EmbeddedResource.ReadInt(6356))
            {
                start = EmbeddedResource.ReadInt(6360);
                end = EmbeddedResource.ReadInt(6364);
            }
            else
            {
                // Both bounds grow linearly with CountNubs, so each increase of the page number
                // moves the window forward by a fixed amount.
                start = EmbeddedResource.ReadInt(6368) * (CountNubs - EmbeddedResource.ReadInt(6372)) - EmbeddedResource.ReadInt(6376) - EmbeddedResource.ReadInt(6380);
                end = EmbeddedResource.ReadInt(6384) * CountNubs - EmbeddedResource.ReadInt(6388) - EmbeddedResource.ReadInt(6392);
            }
            #endregion

            int total = Rows;
            // When start equals the row count the loop below runs zero times, so that case also
            // yields an empty list.
            if (start > total)
            {
                return mod;
            }
            else
            {
                if (end > total)
                {
                    // Clamping end keeps the last page from indexing past the table when it holds
                    // fewer rows than a full page.
                    end = total;
                }
                // The step between rows is also a stored integer, not a fixed 1.
                for (int i = start; i < end; i = i + EmbeddedResource.ReadInt(6396))
                {
                    // Columns outside the guarded set, such as those for PTypeID_, PTypeName,
                    // KTypeID_, KTypeName, Unit, Qty, Price and Total, must already be in the
                    // returned table, or the row indexer throws. Database nulls turn into empty
                    // strings through ToString.
                    mod.Add(new StockAreaReport()
                    {
                        PTypeID_ = ds.Rows[i][ColumnNameLookup.getWord(6007)].ToString(),
                        ColorID = ds.Rows[i][ColumnNameLookup.getWord(5393)].ToString(),
                        ColorName = ds.Rows[i][ColumnNameLookup.getWord(6071)].ToString(),
                        SizeId = ds.Rows[i][ColumnNameLookup.getWord(11551)].ToString(),
                        SizeName = ds.Rows[i][ColumnNameLookup.getWord(10007)].ToString(),
                        ParID_ = ds.Rows[i][ColumnNameLookup.getWord(6969)].ToString(),
                        Sonnum = ds.Rows[i][ColumnNameLookup.getWord(3002)].ToString(),
                        BarCode = ds.Rows[i][ColumnNameLookup.getWord(5620)].ToString(),
                        PTypeName = ds.Rows[i][ColumnNameLookup.getWord(5880)].ToString(),
                        KTypeID_ = ds.Rows[i][ColumnNameLookup.getWord(5635)].ToString(),
                        KTypeName = ds.Rows[i][ColumnNameLookup.getWord(5652)].ToString(),
                        Unit = ds.Rows[i][ColumnNameLookup.getWord(4928)].ToString(),
                        Qty = ds.Rows[i][ColumnNameLookup.getWord(4902)].ToString(),
                        Price = ds.Rows[i][ColumnNameLookup.getWord(4937)].ToString(),
                        Total = ds.Rows[i][ColumnNameLookup.getWord(2594)].ToString(),
                        AveTotal = ds.Rows[i][ColumnNameLookup.getWord(12036)].ToString(),
                        RetailPrice = ds.Rows[i][ColumnNameLookup.getWord(11592)].ToString(),
                        PStandard = ds.Rows[i][ColumnNameLookup.getWord(4778)].ToString(),
                        PType = ds.Rows[i][ColumnNameLookup.getWord(4797)].ToString(),

                    });
                }
                return mod;
            }

        }

   }
}
