/*
 * Loads employee sales rows from a data-access interface chosen by edition name and totals the
 * Qty, Total and MTotal columns over every row. It then returns one page of rows as
 * GetEmployeeSalee objects. A page is ten rows, or all rows when CountNub is -1, and each object
 * carries the same grand totals.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Web.UI;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public class GetEmployeeSale
    {
        /// <summary>
        /// 需求更改，前端数据源切换
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="SortID"></param>
        /// <param name="STypeID_"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="PTypeID_"></param>
        /// <param name="ETypeID"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="KTypeID_"></param>
        /// <param name="CountNub"></param>
        /// <param name="UserId"></param>
        /// <param name="j"></param>
        /// <param name="PNum"></param>
        /// <param name="BNum"></param>
        /// <param name="KNum"></param>
        /// <param name="ENum"></param>
        /// <param name="DepartmentID_"></param>
        public List<GetEmployeeSalee> GetList(string EditionName, 
            string SortID,
            string STypeID_,
            string BeginDate,
            string EndDate,
            string PTypeID_,
            string ETypeID,
            string BTypeID_,
            string KTypeID_,
            string CountNub,
            string UserId,
            int j, string PNum, string BNum, string KNum, string ENum, string DbName, int NotZero, string DepartmentID_)
        {
            // The edition name picks which BasePhoneInterface implementation runs the query, so
            // the same call can hit different back ends.
            BasePhoneInterface m_interface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<GetEmployeeSalee> list = new List<GetEmployeeSalee>();
            // The parameters go in a different order from GetList's own (KTypeID_ before
            // PTypeID_), and four positions get fixed empty strings.
            DataTable dt = m_interface.GetEmployeeSale(DbName, SortID, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, "", "", "", j, "", NotZero, DepartmentID_);
            int forLength = dt.Rows.Count;
            // These four columns are added as empty string columns only when the query did not
            // return them, so the table always has them afterwards.
            if (!dt.Columns.Contains("UserName"))
            {
                dt.Columns.Add("UserName", typeof(System.String));
            }
            if (!dt.Columns.Contains("ETypeCode_Name"))
            {
                dt.Columns.Add("ETypeCode_Name", typeof(System.String));
            }
            if (!dt.Columns.Contains("PhoneNum2"))
            {
                dt.Columns.Add("PhoneNum2", typeof(System.String));
            }
            if (!dt.Columns.Contains("PhoneNum"))
            {
                dt.Columns.Add("PhoneNum", typeof(System.String));
            }
            // CountNub is a 1-based page number in text form, and Convert.ToInt32 throws a
            // FormatException if it is not numeric.
            int CountNub1 = Convert.ToInt32(CountNub);
            int forBeginNub, forEndNub;
            if (CountNub1 == -1)
            {
                forBeginNub = 0;
                forEndNub = forLength;
            }
            else {

                // For example, page 3 gives rows 20 up to but not including 30.
                forBeginNub = 10 * (CountNub1 - 1);
                forEndNub = 10 * CountNub1;      
            }
            // A page that starts past the last row returns an empty list. A start equal to the row
            // count falls through and also yields nothing, because the loop below does not run.
            if (forBeginNub > forLength) return list;
            // With 25 rows, page 3's end of 30 is clamped to 25, so only rows 20 to 24 are
            // returned.
            if (forEndNub > forLength) forEndNub = forLength;
            double SumQty = 0, SumTotal = 0, SumMTotal = 0;
            if (forLength > 0)
            {
                // The sums run over every row in the table, not just the current page, so each
                // page reports the same grand totals. Blank cells are skipped, and the other
                // values are parsed with the current culture.
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[r]["Total"].ToString().Trim()))
                    {
                        SumTotal += Convert.ToDouble(dt.Rows[r]["Total"].ToString().Trim());
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[r]["Qty"].ToString().Trim()))
                    {
                        SumQty += Convert.ToDouble(dt.Rows[r]["Qty"].ToString().Trim());
                    }
                    if (!string.IsNullOrEmpty(dt.Rows[r]["MTotal"].ToString().Trim()))
                    {
                        SumMTotal += Convert.ToDouble(dt.Rows[r]["MTotal"].ToString().Trim());
                    }
                }
            }
            for (int i = forBeginNub; i < forEndNub; i++)
            {
                // STypeID and Unit are always empty, and the sums are written with
                // double.ToString, so their format follows the current culture.
                list.Add(new GetEmployeeSalee { ETypeID_ = dt.Rows[i]["ETypeID"].ToString().Trim(), ParentId = dt.Rows[i]["ParID"].ToString().Trim(), Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(), ETypeCode = dt.Rows[i]["ETypeCode"].ToString().Trim(), ETypeName = dt.Rows[i]["ETypeName"].ToString().Trim(), STypeID = "", Unit = "", Qty = dt.Rows[i]["Qty"].ToString().Trim(), Price = dt.Rows[i]["Price"].ToString().Trim(), Total = dt.Rows[i]["Total"].ToString().Trim(), MTotal = dt.Rows[i]["MTotal"].ToString().Trim(), SumQty = SumQty.ToString(), SumTotal = SumTotal.ToString(), SumMTotal = SumMTotal.ToString()});
            }
            return list;
        }




        /// <summary>
        /// All fields are strings taken from trimmed cell text, and SumQty, SumTotal and SumMTotal
        /// are repeated on every item of a result.
        /// </summary>
        public class GetEmployeeSalee
        {
            public string STypeID{ get; set; }
            public string ETypeID_ { get; set; }
            public string ParentId { get; set; }
            public string Sonnum { get; set; }
            public string ETypeCode { get; set; }
            public string ETypeName { get; set; }
            public string Unit { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string MTotal { get; set; }
            public string SumQty{ get; set; }
            public string SumTotal { get; set; }
            public string SumMTotal { get; set; }
        }
    }
}
