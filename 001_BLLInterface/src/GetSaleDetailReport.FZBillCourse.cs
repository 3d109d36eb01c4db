/*
 * Fetches one page of the sale detail report for an edition. A version-specific interface object
 * runs the filtered query and returns a DataTable. The table is padded with any missing optional
 * columns, cut to a 400-row window chosen by CountNub, and mapped row by row into
 * yaohuoSaleDetailReport objects. The whole result set is fetched before the window is cut, so
 * paging happens only in memory, and every field is copied as its string form.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    public partial class GetSaleDetailReport
    {
        /// <summary>
        /// 销售-明细表
        /// </summary>
        /// <param name="EditionName">版本</param>
        /// <param name="BeginDate">开始日期：如2018-09-24</param>
        /// <param name="EndDate">截止日期：如2018-09-24</param>
        /// <param name="EtypeID_">业务员编号：如GH0000</param>
        /// <param name="KtypeID2_">调拨库房编号：如KF0019</param>
        /// <param name="PtypeID_">商品编号：如GH0000</param>
        /// <param name="SaveBeginDate">制日开始日期：如2018-09-24</param>
        /// <param name="SaveEnddate">制单截始日期：如2018-09-24</param>
        /// <param name="CountNub">页数</param>
        /// <param name="LoginID">操作员</param>
        /// <param name="StypeID_">供应商编号：如GH0000</param>
        /// <param name="BillCode">单据编号：如TSWXT_2017-10-01 13:12:24</param>
        /// <param name="KtypeID_">库房编号：如KF2357</param>
        /// <param name="State">状态：如：1--草稿；0--所有</param>
        public List<yaohuoSaleDetailReport> GetFZFZGetBillCourse(string EditionName, string BeginDate, string EndDate, string State, string EtypeID_, string BillCode, string KtypeID_, string KtypeID2_, string PtypeID_, string SaveBeginDate, string SaveEnddate, string CountNub, string LoginID, string StypeID_, string DbName)
        {
            // The interface object is picked by EditionName, so which query runs depends on the
            // edition.
            DBUtility.PhoneInterface.BasePhoneInterface BEM = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<yaohuoSaleDetailReport> modellist = new List<yaohuoSaleDetailReport>();

            // CountNub is not passed on; the query gets DbName and all the filters and returns
            // every matching row.
            DataTable dt = BEM.GetFZFZGetBillCourse(DbName, BeginDate, EndDate, State, EtypeID_, BillCode, KtypeID_, KtypeID2_, PtypeID_, SaveBeginDate, SaveEnddate, LoginID, StypeID_);

            // Each column missing from the result is added as a string column. The mapping below
            // reads COMMENT, InputNO3/4 and InputName3/4, which would otherwise throw, while an
            // added column holds DBNull, which ToString turns into an empty string.
            if (dt.Columns.Contains("供应商名称") == false)
            {
                dt.Columns.Add("供应商名称", typeof(string));
            }
            if (dt.Columns.Contains("COMMENT") == false)
            {
                dt.Columns.Add("COMMENT", typeof(string));
            }
            if (dt.Columns.Contains("InputName3") == false)
            {
                dt.Columns.Add("InputName3", typeof(string));
            }
            if (dt.Columns.Contains("InputName4") == false)
            {
                dt.Columns.Add("InputName4", typeof(string));
            }
            if (dt.Columns.Contains("InputNO4") == false)
            {
                dt.Columns.Add("InputNO4", typeof(string));
            }
            if (dt.Columns.Contains("InputNO3") == false)
            {
                dt.Columns.Add("InputNO3", typeof(string));
            }

            int dtcount = dt.Rows.Count;
            // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for null,
            // so a null page number acts as page 0.
            int num = Convert.ToInt32(CountNub);
            int startRowNub, endRowNub;//开始数和截止数
            if (num == 0)
            {
                // Page 0 takes rows 0 to 399.
                startRowNub = 0;
                endRowNub = 400;
            }
            else
            {
                // For num 2 the window is rows 398 up to but not including 798; for num 1 the
                // start is clamped from -2 to 0 and the end is 398.
                startRowNub = Math.Max(0, 400 * (num - 1) - 1 - 1);
                endRowNub = 400 * num - 1 - 1;
            }

            // A start past the row count returns an empty list; a start equal to it also yields
            // nothing, because the loop then runs zero times.
            if (startRowNub > dtcount)
            {
                return modellist;
            }
            // Clamping the end makes the last page short instead of indexing past the table.
            if (endRowNub > dtcount)
            {
                endRowNub = dtcount;
            }


            for (int i = startRowNub; i < endRowNub; i += 1)
            {
                // All other columns read here must exist in the table, or the indexer throws;
                // DBNull values become empty strings. STypeID_ is filled from the STypeID column.
                modellist.Add(new yaohuoSaleDetailReport
                {
                    BillNumberId = dt.Rows[i]["BillNumberId"].ToString(),//单据类型id
                    BillTypeID = dt.Rows[i]["BillTypeID"].ToString(),//单据类型id
                    BillTypeName = dt.Rows[i]["BillTypeName"].ToString(),//单据类型名称   
                    BillDate = dt.Rows[i]["BillDate"].ToString(),//单据日期
                    BillCode = dt.Rows[i]["BillCode"].ToString(),//单据编号
                    BillType = dt.Rows[i]["BillType"].ToString(),//单据状态
                    InputNO1 = dt.Rows[i]["InputNO1"].ToString(),//录入人编号1
                    InputName1 = dt.Rows[i]["InputName1"].ToString(),//录入人姓名1
                    InputNO2 = dt.Rows[i]["InputNO2"].ToString(),//复核人编号2
                    InputName2 = dt.Rows[i]["InputName2"].ToString(),//复核人姓名2
                    InputNO3 = dt.Rows[i]["InputNO3"].ToString(),//制单人编号3
                    InputName3 = dt.Rows[i]["InputName3"].ToString(),//制单人姓名3
                    InputNO4 = dt.Rows[i]["InputNO4"].ToString(),//审核人编号
                    InputName4 = dt.Rows[i]["InputName4"].ToString(),//审核人姓名
                    KtypeID = dt.Rows[i]["KtypeID"].ToString(),//库房编号
                    KFullname = dt.Rows[i]["KFullname"].ToString(),//库房名称
                    InputNO = dt.Rows[i]["InputNO"].ToString(),//业务人员编号
                    InputName = dt.Rows[i]["InputName"].ToString(),//业务人员姓名
                    KtypeID2 = dt.Rows[i]["KtypeID2"].ToString(),//库房编号
                    KFullname2 = dt.Rows[i]["KFullname2"].ToString(),//库房名称
                    Qty = dt.Rows[i]["Qty"].ToString(),//数量
                    Total = dt.Rows[i]["Total"].ToString(),//价格
                    COMMENT = dt.Rows[i]["COMMENT"].ToString(),//备注
                    Summary = dt.Rows[i]["Summary"].ToString(),//摘要
                    STypeID_ = dt.Rows[i]["STypeID"].ToString(),//供应商编码
                    STypeName = dt.Rows[i]["STypeName"].ToString(),//供应商名称
                });
            }
            return modellist;
        }
    }
}
