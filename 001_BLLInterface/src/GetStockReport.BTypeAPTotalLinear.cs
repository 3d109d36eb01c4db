/*
 * Fetches a business-partner payable/receivable report as JSON through an edition-specific phone
 * interface and returns one ten-row page of it as report objects. The JSON is parsed into a
 * DataTable. Any missing YP or YR total columns are added, so later lookups find them. Four grand
 * totals are summed over every row. Each object on the requested page carries its own row values
 * plus those same four totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>The table in a JSON text</summary>
        public DataTable JsonString_DataSet(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(json); }
        /// <summary>
        /// CountNub is the page number as a string. Convert.ToInt32 throws on text that is not a
        /// number, while null gives 0, which is treated as page 1.
        /// </summary>
        public List<BTypeAPTotalReport> GetBTypeAPTotalLinerReport(
            string EditionName,
            string stypeid_, 
            string BTypeID_,
            int j, 
            string CountNub, 
            string UserId , 
            string DbName)
        { List<BTypeAPTotalReport> NewJsonlist = new List<BTypeAPTotalReport>();
            // EditionName picks which interface version serves the query. The JSON it returns is
            // parsed into the working table on the next lines.
            BasePhoneInterface _BasePhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable Table = new DataTable();
            Table = JsonString_DataSet(_BasePhoneInterface.GetBTypeAPTotalLinerReport(DbName, stypeid_,  BTypeID_,  j, UserId, j.ToString()));
            int Table_Num = Table.Rows.Count;
            // Added columns hold DBNull. Convert.ToString turns DBNull into an empty string, so
            // these cells are skipped in the sums and appear as empty strings in the output.
            if (Table.Columns.Contains(DBFied.SalesOrders.YPTotalFCMore1) == false)
            {
                Table.Columns.Add(DBFied.SalesOrders.YPTotalFCMore1, typeof(String));
            }
            if (Table.Columns.Contains(DBFied.SalesOrders.YRTotalFCMore1) == false)
            {
                Table.Columns.Add(DBFied.SalesOrders.YRTotalFCMore1, typeof(String));
            }
            if (Table.Columns.Contains(DBFied.SalesOrders.YPTotalFCMore1) == false)
            {
                Table.Columns.Add(DBFied.SalesOrders.YPTotalFCMore1, typeof(String));
            }
            if (Table.Columns.Contains(DBFied.SalesOrders.YRTotalFCMore1) == false)
            {
                Table.Columns.Add(DBFied.SalesOrders.YRTotalFCMore1, typeof(String));
            }
            int NewCountNub = Convert.ToInt32(CountNub);
            int rowBegin = 0;
            int rowEnd = 0;
            // Pages 0 and 1 both cover rows 0 to 9.
            if (NewCountNub != 0)
            {
                // For page 2 this gives rows 10 to 19, with rowEnd exclusive at 20.
                rowBegin = 0 + 10 * (NewCountNub - 1);
                rowEnd = 10 * NewCountNub;
            }
            else
            {
                rowBegin = 0;
                rowEnd = 10;
            }
            // If rowBegin equals the row count, the page loop below runs zero times, so an empty
            // list comes back then too.
            if (rowBegin > Table_Num) return NewJsonlist;//如果起始数大于条数 则输出
            // With 23 rows and page 3, rowBegin is 20 and rowEnd drops from 30 to 23, giving three
            // items.
            if (rowEnd > Table_Num) rowEnd = Table_Num;//最大条数
            double ARTotal1 = 0;
            double ARTotal2 = 0;
            double ARTotal3 = 0;
            double ARTotal4 = 0;

            for (int jk = 0; jk < Table_Num; jk = jk + 1)
            {
                if (String.IsNullOrEmpty(Convert.ToString(Table.Rows[jk][DBFied.SalesOrders.ARTotalFCMore1])) == false)
                {
                    ARTotal1 = ARTotal1 + Convert.ToDouble(Table.Rows[jk][DBFied.SalesOrders.ARTotalFCMore1]);
                }
                if (String.IsNullOrEmpty(Convert.ToString(Table.Rows[jk][DBFied.SalesOrders.APTotalFCMore1])) == false)
                {
                    ARTotal2 = ARTotal2 + Convert.ToDouble(Table.Rows[jk][DBFied.SalesOrders.APTotalFCMore1]);
                }
                if (String.IsNullOrEmpty(Convert.ToString(Table.Rows[jk][DBFied.SalesOrders.YPTotalFCMore1])) == false)
                {
                    ARTotal3 = ARTotal3 + Convert.ToDouble(Table.Rows[jk][DBFied.SalesOrders.YPTotalFCMore1]);
                }
                if (String.IsNullOrEmpty(Convert.ToString(Table.Rows[jk][DBFied.SalesOrders.YRTotalFCMore1])) == false)
                {
                    ARTotal4 = ARTotal4 + Convert.ToDouble(Table.Rows[jk][DBFied.SalesOrders.YRTotalFCMore1]);
                }
            }
            // Every item on the page repeats the same four grand totals.
            for (int j1 = rowBegin; j1 < rowEnd; j1 = j1 + 1)
            {
                NewJsonlist.Add(new BTypeAPTotalReport
                {
                    BTypeID_ = Convert.ToString(Table.Rows[j1]["BTypeID_"]),
                    ParID_ = Convert.ToString(Table.Rows[j1][DBFied.BType.ParID]),
                    Sonnum = Convert.ToString(Table.Rows[j1][DBFied.SalesOrders.Sonums]),
                    BTypeName = Convert.ToString(Table.Rows[j1][DBFied.BType.FullName]),
                    ARTotal = Convert.ToString(Table.Rows[j1][DBFied.SalesOrders.ARTotalFCMore1]),
                    APTotal = Convert.ToString(Table.Rows[j1][DBFied.SalesOrders.APTotalFCMore1]),
                    YPTotal = Convert.ToString(Table.Rows[j1][DBFied.SalesOrders.YPTotalFCMore1]),
                    YRTotal = Convert.ToString(Table.Rows[j1][DBFied.SalesOrders.YRTotalFCMore1]),
                    SumARTotal = Convert.ToString(ARTotal1),
                    SumAPTotal = Convert.ToString(ARTotal2),
                    SumYPTotal = Convert.ToString(ARTotal3),
                    SumYRTotal = Convert.ToString(ARTotal4)
                });
            }
            // An empty list is returned when the table has no rows.
            return NewJsonlist;
        }
    }
}
