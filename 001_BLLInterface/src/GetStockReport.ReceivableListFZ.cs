/*
 * Builds one page of an aged receivables detail report. The edition-specific interface returns the
 * main table, which GetBillTypeName then reworks, and fills dt2 through a ref argument with a
 * summary row. Missing aging columns are added, a row window is worked out from CountNub and two
 * config settings, and each row in that window becomes a BTypeDetailReport. Each item carries a
 * running balance summed within the page, plus one figure from dt2's CNT and TOPNUMBER that is
 * copied into every item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using BLL;
using DBUtility.PhoneInterface;
using Model;


namespace BLL.Interface
{
    public partial class GetStockReport : BaseInterfaceBLL
    {
        /// <summary>
        /// 应收账款明细表加账龄
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="CountNub"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public List<BTypeDetailReport> GetReceivableListfz(string EditionName, string STypeID_, string BeginDate, string EndDate, string BTypeID_, string CountNub, string DbName)
        {
            BasePhoneInterface myPi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            DataTable dt = new DataTable();
            List<GetStockReport.BTypeDetailReport> listTypeDetaill = new List<BTypeDetailReport>();
            DataTable dt2 = new DataTable();
            // dt2 is passed by ref so the interface call can fill it alongside the returned table;
            // its first row is read later for the BeforeNumber figure.
            dt = GetBillTypeName(EditionName, myPi.GetReceivableListfz(DbName, STypeID_, BeginDate, EndDate, BTypeID_, ref dt2)); //调用账龄

            // Each column below is added only when absent, so the per-row reads of 0-30天, 31-60天
            // and Summary find a column instead of throwing; columns added here hold no values for
            // existing rows.
            if (dt.Columns.Contains("0-30天") == false)
            {
                dt.Columns.Add("0-30天", typeof(decimal));
            }
            if (dt.Columns.Contains("31-60天") == false)
            {
                dt.Columns.Add("31-60天", typeof(decimal));
            }
            if (dt.Columns.Contains("61-90天") == false)
            {
                dt.Columns.Add("61-90天", typeof(decimal));
            }
            if (dt.Columns.Contains("91-120天") == false)
            {
                dt.Columns.Add("91-120天", typeof(decimal));
            }
            if (dt.Columns.Contains("121-150天") == false)
            {
                dt.Columns.Add("121-150天", typeof(decimal));
            }
            if (dt.Columns.Contains("151-180天") == false)
            {
                dt.Columns.Add("151-180天", typeof(decimal));
            }
            if (dt.Columns.Contains("181天以上") == false)
            {
                dt.Columns.Add("181天以上", typeof(decimal));
            }
            if (dt.Columns.Contains("Summary") == false)
            {
                dt.Columns.Add("Summary", typeof(decimal));
            }


            int Num = dt.Rows.Count;
            // Convert.ToInt32 throws on non-numeric text; -1 means no limit, and any other value
            // is read as a 1-based page number.
            int CNum = Convert.ToInt32(CountNub);
            int Begin;
            int End;
            if (CNum == -1) //前台条数为不限制时
            {
                Begin = 0;
                End = Num;
            }
            else //正常下本地分页和得到分页条数
            {
                // Page size comes from the SizeNub setting, with 12 as the fallback, and
                // InterfacePageTb shifts the window; page 2 with size 12 and shift 0 gives Begin
                // 12 and End 24, End being exclusive.
                Begin = ((CNum - 1) * Common.CommonTime.IntTryParse(new sys().GetCon("SizeNub"), 12) + Common.CommonTime.IntTryParse(new sys().GetCon("InterfacePageTb"), 0));
                End = CNum * Common.CommonTime.IntTryParse(new sys().GetCon("SizeNub"), 12)+Common.CommonTime.IntTryParse(new sys().GetCon("InterfacePageTb"),0);

            }
            // Begin equal to Num passes this check and returns an empty list, while Begin above
            // Num, or below 0 as page 0 gives, returns null, so callers must handle both.
            if (Begin > Num || Begin < 0)          //如果第条数大于共有多少条则返回空
            {
                return null;
            }
            else
            {
                // Clamping lets the last page be short: with 30 rows and size 12, page 3 gives
                // Begin 24 and End 30.
                if (End > Num)               //如果大于总数默认为总数
                {
                    End = Num;
                }
                double BeforeNumber = 0;
                double BeforeData = 0;
                if (dt2.Rows.Count > 0)
                {
                    // BeforeNumber is CNT minus TOPNUMBER, minus the rows of earlier pages
                    // ((CNum-1) times the page size, without the InterfacePageTb shift) when
                    // paging; it stays 0 when dt2 has no rows.
                    BeforeNumber = Common.CommonTime.DoubleTryParse(dt2.Rows[0]["CNT"], 0.0) - Common.CommonTime.DoubleTryParse(dt2.Rows[0]["TOPNUMBER"], 0.0)-(CNum == -1 ? 0 : (CNum - 1) * Common.CommonTime.IntTryParse(new sys().GetCon("SizeNub"), 12));
                }
                for (int i = Begin; i < End; i++)
                {
                    double Naddtotal = Common.CommonTime.DoubleTryParse(dt.Rows[i]["0-30天"], 0.0);
                    double Rectotal = Common.CommonTime.DoubleTryParse(dt.Rows[i]["31-60天"], 0.0);
                    // The running balance starts at 0 on every call, so it covers only this page:
                    // rows with 100/40 and then 50/0 give 60, then 110.
                    BeforeData = BeforeData + Naddtotal - Rectotal;
                    // The bill type name is resolved per row from OTypeID through the edition.
                    string BillType = DBUtility.Billtype.GetBillType(EditionName, Common.CommonTime.StringTryParse(dt.Rows[i]["OTypeID"], ""));

                    // The 0-30天 value is reported as Naddtotal, the 31-60天 value as Rectotal, and
                    // Summary as BillName; every item gets the same BeforeNumber as its
                    // BeforeData.
                    listTypeDetaill.Add(new BTypeDetailReport
                    {
                        BillNumberId = Common.CommonTime.StringTryParse(dt.Rows[i]["ID"], ""),
                        BillDate = Common.CommonTime.StringTryParse(dt.Rows[i]["Date"], ""),
                        BillCode = Common.CommonTime.StringTryParse(dt.Rows[i]["BillNo"], ""),
                        Comment = Common.CommonTime.StringTryParse(dt.Rows[i]["Comment"], ""),
                        Naddtotal = Naddtotal + "",
                        BillName = Common.CommonTime.StringTryParse(dt.Rows[i]["Summary"], ""),
                        BillType = BillType,
                        Rectotal = Rectotal + "",
                        Nystotal = BeforeData + "",
                        BeforeData = BeforeNumber + ""
                    });
                }
                return listTypeDetaill;
            }
        }

    }
}
