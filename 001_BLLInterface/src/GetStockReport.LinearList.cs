/*
 * Builds one page of the stock report for a phone client. It picks the backend interface for the
 * given edition, turns that interface's linear-list result into a DataTable and sets several
 * report columns to string type. It then sums quantity and amount over every row and copies one
 * 15-row page into StockReport objects. Each returned item carries the same whole-table SumQty and
 * SumTotal, so totals can be shown from any page.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Linq;
namespace BLL.Interface
{

	/// <summary>
	/// 插卡式库存报表
	/// </summary>
	public partial class GetStockReport : BaseInterfaceBLL
	{


        //带分页条数查询
        public List<StockReport> GetLinearList(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string CountNub, string UserId, string DbName,int NotZero)
        {
            List<StockReport> ls = new List<StockReport>();
            // The edition name selects the interface version. The same name is also passed on to
            // the query, along with the filters, j, user and database.
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = ConvertUtil.ToDataTable(phoneinterface.GetLinearList(EditionName, SortID, KTypeID_, PTypeID_, STypeID_, j, UserId, DbName,NotZero));
            // Each column is looked up by the StockReport member name that the lambda resolves to.
            // A column is changed only if the result actually contains it, so a version that
            // returns fewer columns skips that step.
            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.PTypeName)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.PTypeName)].DataType = typeof(string);
            }
            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.PStandard)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.PStandard)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.PType)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.PType)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.RetailPrice)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.RetailPrice)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.PTypeName)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.PTypeName)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.Unit1)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.Unit1)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.AveTotal)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.AveTotal)].DataType = typeof(string);
            }


            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.sUnitQty)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.sUnitQty)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.Price)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.Price)].DataType = typeof(string);
            }

            if (dt.Columns.Contains(StringUtil.Track.GetAssignMemberName(k => k.Total)))
            {
                dt.Columns[StringUtil.Track.GetAssignMemberName(k => k.Total)].DataType = typeof(string);
            }

            // sun is the total row count. It bounds the page and is used by the total loop below.
            int sun = dt.Rows.Count;
            // CountNub is parsed as the page number, so a non-numeric value throws here, before
            // any rows are read.
            int page = int.Parse(CountNub);
            int startIndex;
            int endIndex;
            // A page of -1 makes both bounds 0, so the copy loop adds nothing and an empty list
            // comes back.
            if (page == -1)
            {
                startIndex = 0;
                endIndex = 0;
            }
            else
            {
                // Pages are 15 rows and 1-based: page 2 gives startIndex 15 and endIndex 30, which
                // covers rows 15 through 29.
                startIndex = 15 * (page - 1);
                endIndex = 15 * page;
            }

            // A page that starts past the last row returns the empty list without computing
            // totals.
            if (startIndex > sun) { return ls; }
            // The last page is clamped. With 20 rows, page 2 becomes rows 15 to 19, which is five
            // items.
            if (endIndex > sun) { endIndex = sun; }

            double SumQty = 0.0;
            double SumTotal = 0.0;
            // The totals cover the whole table, not just the requested page.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A row adds to a sum only when StringUtil.Cast<Boolean> accepts its text.
                // Quantity and amount are checked separately, so a row can add to one sum and not
                // the other.
                if (StringUtil.Cast<Boolean>(ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Qty)])))
                {
                    SumQty = SumQty + StringUtil.Cast<double>(ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Qty)]));
                }
                if (StringUtil.Cast<Boolean>(ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Total)])))
                {
                    SumTotal = SumTotal + StringUtil.Cast<double>(ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Total)]));
                }

            }
            // Only rows in the half-open range [startIndex, endIndex) are copied.
            for (int i = startIndex; i < endIndex; i++)
            {
                // Every field is read through ConvertUtil.ToString. Sonnum is then cast to int,
                // and the two sums are written as their double ToString text.
                ls.Add(new StockReport
                {
                    UserCode = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.UserCode)]),
                    PTypeID_ = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.PTypeID_)]),
                    ParID_ = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.ParID_)]),
                    Sonnum = StringUtil.Cast<int>(ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Sonnum)])),
                    PStandard = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.PStandard)]),
                    PType = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.PType)]),
                    PTypeName = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.PTypeName)]),
                    Unit = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Unit)]),
                    Qty = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Qty)]),
                    Unit1 = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Unit1)]),
                    sUnitQty = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.sUnitQty)]),
                    Price = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Price)]),
                    Total = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.Total)]),
                    AveTotal = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.AveTotal)]),
                    RetailPrice = ConvertUtil.ToString(dt.Rows[i][StringUtil.Track.GetAssignMemberName(k => k.RetailPrice)]),
                    SumQty = SumQty.ToString(),
                    SumTotal = SumTotal.ToString()
                });
            }
            // The list holds at most 15 items.
            return ls;
        }
	}
}
