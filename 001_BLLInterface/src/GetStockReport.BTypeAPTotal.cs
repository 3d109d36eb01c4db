/*
 * Builds one page of per-unit balance rows for the caller. It picks a version-specific phone
 * interface by edition name and fetches a DataTable. It then makes sure four total columns exist
 * and sums every numeric value in them across all rows. Finally it copies one page of rows into
 * report models, each carrying its own values plus the grand totals. Paging is driven by CountNub,
 * while j is only passed through to the data call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using DBUtility.PhoneInterface;
namespace BLL.Interface
{
    public partial class GetStockReport  : BaseInterfaceBLL
    {
        /// <summary>Whether the text is a number</summary>
        public bool GetTypeStr(string value) { double d; return double.TryParse(value, out d); }
        /// <summary>The number in the text, 0 when it holds none</summary>
        public double GetDecimalStr(string value) { double d; return double.TryParse(value, out d) ? d : 0; }

        /// <summary>
        /// 结欠账
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="j">请求次数，第1次传0</param>
        /// <param name="CountNub">每次最多返回数量，如果传输0，默认最大值</param>
        /// <param name="UserId"></param>
        /// <param name="BNum"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public List<BTypeAPTotalReport> GetBTypeAPTotalReport(string EditionName, string STypeID_, string BTypeID_,int j, string CountNub, string UserId, string BNum, string DbName)
        {
            // Stays empty and is returned as is when the requested page starts past the end of the
            // data.
            List<BTypeAPTotalReport> Models = new List<BTypeAPTotalReport>();
            //根据版本创建接口对象
            BasePhoneInterface PhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            //获取返回数据集
            DataTable dt = PhoneInterface.GetBTypeAPTotalReport(DbName,STypeID_,BTypeID_,j,CountNub,UserId,BNum);
            //在数据里面新加一列供应前端判断
            if (dt.Columns.Contains("ARTotal") == false)
            {
                // Adding a missing column keeps the later row lookups by name from throwing. Its
                // cells hold DBNull, which turns into empty text, fails the numeric test and adds
                // nothing to the sums.
                DataColumn column = dt.Columns.Add("ARTotal", typeof(string));
            }
            //在数据里面新加一列供应前端判断
            if (dt.Columns.Contains("APTotal") == false)
            {
                DataColumn column = dt.Columns.Add("APTotal", typeof(string));
            }
            //在数据里面新加一列供应前端判断
            if (dt.Columns.Contains("YPTotal") == false)
            {
                DataColumn column = dt.Columns.Add("YPTotal", typeof(string));
            }
            //在数据里面新加一列供应前端判断
            if (dt.Columns.Contains("YRTotal") == false)
            {
                dt.Columns.Add("YRTotal", typeof(string));
            }

            //获取总条数
            int TotalNum = dt.Rows.Count;

            //获取CountNub
            int CountNubInt = Convert.ToInt32(CountNub);

            //获取开始站存位置
            int StartIndex, EndIndex;
            // Convert.ToInt32 throws on non-numeric text and gives 0 for null, so null behaves
            // like zero here.
            if (CountNubInt == 0)
            {
                // Zero asks for everything at once, up to 10000 rows, with the end clipped to the
                // row count below.
                StartIndex = 0;
                EndIndex = 10000;
            }
            else
            {
                // Pages are fixed at ten rows whatever the number means. For example, CountNub 3
                // gives StartIndex 20 and EndIndex 30, that is, rows 20 to 29.
                StartIndex = 10 * (CountNubInt-1);
                EndIndex = 10 * CountNubInt;
            }

            //判断返回次数
            if (StartIndex> TotalNum)
            {
                // A start exactly equal to TotalNum passes this test, but the copy loop then runs
                // zero times, so an empty list comes back too. For example, 20 rows with page 3
                // gives StartIndex 20 and an end clipped to 20.
                return Models;
            }
            else
            {
                if (EndIndex > TotalNum)
                {
                    // Clipping keeps the row indexer in range: 25 rows with page 3 copies rows 20
                    // to 24.
                    EndIndex = TotalNum;
                }

                //本月合计 应收帐款本月合计
                double SumARTotal = 0;
                //本月应收款
                double SumAPTotal = 0;
                //本月应退款
                double SumYPTotal = 0;
                //本月预期收款
                double SumYRTotal = 0;


                // The sums span every row of the table, not only the current page, so each page
                // reports the same totals.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //应收帐款本月合计
                    if (GetTypeStr(dt.Rows[i]["ARTotal"].ToString().Trim()) == true)
                    {
                        // Only text that double.TryParse accepts is added. For example, "12.5"
                        // adds 12.5, while blank or "abc" is skipped.
                        SumARTotal += GetDecimalStr(dt.Rows[i]["ARTotal"].ToString().Trim());
                    }
                    //本月应收款
                    if (GetTypeStr(dt.Rows[i]["APTotal"].ToString().Trim()) == true)
                    {
                        SumAPTotal += GetDecimalStr(dt.Rows[i]["APTotal"].ToString().Trim());
                    }
                    //本月应退款
                    if (GetTypeStr(dt.Rows[i]["YPTotal"].ToString().Trim()) == true)
                    {
                        SumYPTotal += GetDecimalStr(dt.Rows[i]["YPTotal"].ToString().Trim());
                    }
                    //本月预期收款
                    if (GetTypeStr(dt.Rows[i]["YRTotal"].ToString().Trim()) == true)
                    {
                        SumYRTotal += GetDecimalStr(dt.Rows[i]["YRTotal"].ToString().Trim());
                    }
                }



                for (int i = StartIndex; i < EndIndex; i++)
                {
                    // The sums are turned to text with double.ToString, which follows the current
                    // culture's number format.
                    Models.Add(new BTypeAPTotalReport
                    {
                        BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                        ParID_ = dt.Rows[i]["ParID_"].ToString().Trim(),
                        Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                        BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                        ARTotal = dt.Rows[i]["ARTotal"].ToString().Trim(),
                        APTotal = dt.Rows[i]["APTotal"].ToString().Trim(),
                        YPTotal = dt.Rows[i]["YPTotal"].ToString().Trim(),
                        YRTotal = dt.Rows[i]["YRTotal"].ToString().Trim(),
                        SumARTotal = SumARTotal.ToString().Trim(),
                        SumAPTotal = SumAPTotal.ToString().Trim(),
                        SumYPTotal = SumYPTotal.ToString().Trim(),
                        SumYRTotal = SumYRTotal.ToString().Trim()
                    });
                }


                return Models;
            }
        }
    }
}
