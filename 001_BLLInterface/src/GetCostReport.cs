/*
 * Builds one page of a cost report. It runs the cost-report query for the chosen edition and loads
 * every row into a DataTable. It then sums Total over all of those rows and copies up to twenty
 * rows of the requested page into GetCostReportt objects. Each object also carries that grand sum.
 * CountNub is a 1-based page number and must parse as an integer, or Convert.ToInt32 throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBUtility.PhoneInterface;
using System.Data;

namespace BLL.Interface
{
    public class GetCostReport
    {
        public List<GetCostReportt> GetList(string DbName, string editionname, string STypeid, string StartTime, string EndTime, string Etypeid_, string ATypeID_, string CountNub, string loginid, int NotZero, int HasDraft)
        {
            BasePhoneInterface face = PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            List<GetCostReportt> list = new List<GetCostReportt>();
            DataTable dt = DBHelperMgr.GetDatatable(face.GetCostReport(DbName, STypeid, StartTime, EndTime, Etypeid_, ATypeID_, loginid, NotZero, HasDraft));
            int AllCount = dt.Rows.Count;
            int ReCount = Convert.ToInt32(CountNub);
            int StartIndex;
            int EndIndex;
            // Page n covers rows 20*(n-1) up to, but not including, 20*n; for example, page 3 is
            // rows 40 to 59. The branch for page 1 gives the same 0 to 20 range the general
            // formula would.
            if (ReCount == 1)
            {
                StartIndex = 0;
                EndIndex = 20;
            }
            else
            {
                StartIndex = 20 * (ReCount - 1);
                EndIndex = 20 * ReCount;
            }
            // A StartIndex equal to AllCount passes this check, but the copy loop then runs zero
            // times. With 40 rows, page 3 starts at 40, its end is clamped to 40, and the list
            // comes back empty.
            if (StartIndex > AllCount)
            {
                return list;
            }
            if (EndIndex > AllCount)
            {
                EndIndex = AllCount;
            }
            // The sum runs over every row, not only the current page, so every item on every page
            // reports the same SumTotal. Skipping zero totals leaves the sum unchanged.
            double SumTotal = 0;

            if (AllCount > 0)
            {
                for (int i = 0; i < AllCount; i = i + 1)
                {
                    if (Tool.ConvertHelper.ConvertToDouble(dt.Rows[i]["Total"].ToString()) != 0)
                    {
                        SumTotal = SumTotal + Tool.ConvertHelper.ConvertToDouble(dt.Rows[i]["Total"].ToString());
                    }
                }

            }
            // Each column is copied as its ToString text, and SumTotal uses the default double
            // formatting.
            for (int i = StartIndex; i < EndIndex; i = i + 1)
            {
                list.Add(new GetCostReportt
                {
                    ATypeID_ = dt.Rows[i]["ATypeID_"].ToString(),
                    UserCode = dt.Rows[i]["UserCode"].ToString(),
                    ATypeName = dt.Rows[i]["ATypeName"].ToString(),
                    ParID_ = dt.Rows[i]["ParID_"].ToString(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString(),
                    Total = dt.Rows[i]["Total"].ToString(),
                    SumTotal = SumTotal.ToString()
                });
            }
            return list;
        }
        public class GetCostReportt
        {
            /// <summary>
            /// ATypeID_
            /// </summary>
            public string ATypeID_ { get; set; }
            /// <summary>
            /// UserCode
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// ATypeName
            /// </summary>
            public string ATypeName { get; set; }
            /// <summary>
            /// ParID_
            /// </summary>
            public string ParID_ { get; set; }
            /// <summary>
            /// Sonnum
            /// </summary>
            public string Sonnum { get; set; }
            /// <summary>
            /// Total
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// SumTotal
            /// </summary>
            public string SumTotal { get; set; }
        }
    }
}
