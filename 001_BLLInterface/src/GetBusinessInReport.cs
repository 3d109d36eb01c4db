/*
 * Turns the bill table that a version-specific phone interface returns into one page of
 * BusinessInReport objects for the mobile client. GetList and DealersGetList follow the same path.
 * They map the bill type code, call the interface chosen by EditionName, and pass the table
 * through Billtype.GetBillTypeName. They then add any reserved columns that are missing, work out
 * a row window from CountNub with ErrCode members, and copy each row in that window into a new
 * object. The two methods differ in which interface call they make, which columns they reserve and
 * how many properties they fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBUtility;
using DBUtility.PhoneInterface;
using System.Web;


namespace BLL.Interface
{
    /// <summary>
    /// 农宝进销存  -- 移动应用接口
    /// 业务往来清单列表
    /// </summary>
    public partial class GetBusinessInReport
    {
        #region
        //农宝进销存  -- 移动应用接口
        //业务往来清单列表
        #endregion


        public class BusinessInReport
        {
            public string BillNumberID { get; set; }
            public string BillCode { get; set; }
            public string BillTypeID { get; set; }

            public string BillType { get; set; }
            public string BillDate { get; set; }
            public string BTypeCode { get; set; }

            /// <summary>
            /// Holds the 业务员 column; BTypeCode holds 往来单位编号.
            /// </summary>
            public string BTypeName { get; set; }
            public string ETypeCode { get; set; }
            /// <summary>
            /// Holds the 调出处 column; ETypeCode holds 部门编号.
            /// </summary>
            public string ETypeName { get; set; }

            public string KTypeCode { get; set; }
            public string KTypeName { get; set; }
            /// <summary>
            /// STypeCode holds the 配送方code column and STypeName holds the 支付金额 column; both columns
            /// are reserved by both methods.
            /// </summary>
            public string STypeCode { get; set; }

            public string STypeName { get; set; }
            /// <summary>
            /// DTypeCode holds 配送code and DTypeName holds 审批状态.
            /// </summary>
            public string DTypeCode { get; set; }
            public string DTypeName { get; set; }

            /// <summary>
            /// Holds the 是否超期 column, which neither method reserves, so the interface must supply
            /// it.
            /// </summary>
            public string UserName { get; set; }
            public string Comment { get; set; }
            public string Summary { get; set; }

            public string Total { get; set; }
            public string BillTypeName { get; set; }
            /// <summary>
            /// Holds the 往来单位ID column.
            /// </summary>
            public string BTypeID_ { get; set; }

            public string PStandard { get; set; }
            public string PType { get; set; }
            public string AtypeID { get; set; }
            
            /// <summary>
            /// AtypeUserCode holds 是否实结 and AtypeTotal holds 最大金额; AtypeID and AtypeName hold 科目ID
            /// and 科目名称.
            /// </summary>
            public string AtypeUserCode { get; set; }
            public string AtypeName { get; set; }
            public string AtypeTotal { get; set; }
            public string Ifaudit { get; set; }
            /// <summary>
            /// IsOver holds 配送方类型 and ToDate holds 结束日期; only GetList assigns them.
            /// </summary>
            public string IsOver { get; set; }
            public string ToDate { get; set; }
            public string UsedType { get; set; }
            /// <summary>
            /// PassTotal, Address, Longitude, Latitude, Person and Mobile are assigned only by
            /// GetList, from 结算金额, 地址, 经度, 纬度, 接收方 and 联系电话.
            /// </summary>
            public string PassTotal { get; set; }
            public string Address { get; set; }
            public string Longitude { get; set; }
            public string Latitude { get; set; }
            public string Person { get; set; }
            public string Mobile { get; set; }
            /// <summary>
            /// Assigned only by GetList, from the 地点名称 column.
            /// </summary>
            public string BTypeID { get; set; }

        }


        /// <summary>
        /// Returns one page of the business report for the filters given. DispatchState is
        /// forwarded to the interface here, unlike in DealersGetList, and CountNub selects the
        /// page.
        /// </summary>
        public List<BusinessInReport> GetList(string EditionName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_, string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string CountNub, string UserID, string PTypeID_, string DbName, string DispatchState)
        {
            // The interface implementation depends on EditionName, so the same filters can yield
            // different tables per edition.
            BasePhoneInterface ph = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<BusinessInReport> list = new List<BusinessInReport>();
            DataTable dt = null;


            //--根据BillType类型---
            string strComEditionName = DBUtility.Billtype.GetBillTypeid(BillType, EditionName);
            // When Billtype.GetBillTypeid finds no mapping for this edition and returns an empty
            // string, the raw BillType is sent to the interface unchanged.
            if (strComEditionName.ToString() == "")
            {
                strComEditionName = BillType;
            }

            //------------


            //--调用接口-------
            dt = Billtype.GetBillTypeName(EditionName, ph.GetBusinessInReport(DbName, SortID, STypeID_, IsBusiness, BTypeID_, ETypeID_, ETypeID2_, KTypeID_, DTypeID_, BillCode, strComEditionName, Comment, BeginDate, EndDate, JHBeginDate, JHEndDate, ZT, DJTQ, UserID, PTypeID_, DispatchState));


            //------------


            //---保留列---------
            if (!dt.Columns.Contains("科目名称"))
            {
                // Each missing reserved column is added so the row indexers in the copy loop
                // cannot throw ArgumentException for it. Added cells hold DBNull, whose ToString
                // gives an empty string. Columns read in the loop but not reserved here, such as
                // ID, 单据号 or 金额, must come from the interface.
                dt.Columns.Add("科目名称", typeof(string));
            }
            if (!dt.Columns.Contains("是否实结"))
            {
                dt.Columns.Add("是否实结", typeof(string));
            }
            if (!dt.Columns.Contains("最大金额"))
            {
                dt.Columns.Add("最大金额", typeof(string));
            }
            if (!dt.Columns.Contains("配送方code"))
            {
                dt.Columns.Add("配送方code", typeof(string));
            }
            if (!dt.Columns.Contains("支付金额"))
            {
                dt.Columns.Add("支付金额", typeof(string));
            }
            if (!dt.Columns.Contains("结束日期"))
            {
                dt.Columns.Add("结束日期", typeof(string));
            }
            if (!dt.Columns.Contains("科目ID"))
            {
                dt.Columns.Add("科目ID", typeof(string));
            }
            if (!dt.Columns.Contains("配送方类型"))
            {
                dt.Columns.Add("配送方类型", typeof(string));
            }
            if (!dt.Columns.Contains("配送code"))
            {
                dt.Columns.Add("配送code", typeof(string));
            }
            if (!dt.Columns.Contains("审批状态"))
            {
                dt.Columns.Add("审批状态", typeof(string));
            }
            if (!dt.Columns.Contains("摘要"))
            {
                dt.Columns.Add("摘要", typeof(string));
            }
            if (!dt.Columns.Contains("往来单位ID"))
            {
                dt.Columns.Add("往来单位ID", typeof(string));
            }
            if (!dt.Columns.Contains("配送方名称"))
            {
                dt.Columns.Add("配送方名称", typeof(string));
            }
            if (!dt.Columns.Contains("配送状态"))
            {
                dt.Columns.Add("配送状态", typeof(string));
            }
            if (!dt.Columns.Contains("是否审核"))
            {
                dt.Columns.Add("是否审核", typeof(string));
            }
            if (!dt.Columns.Contains("结算金额"))
            {
                dt.Columns.Add("结算金额", typeof(string));
            }
            if (!dt.Columns.Contains("地点名称"))
            {
                dt.Columns.Add("地点名称", typeof(string));
            }
            if (!dt.Columns.Contains("地址"))
            {
                dt.Columns.Add("地址", typeof(string));
            }
            if (!dt.Columns.Contains("经度"))
            {
                dt.Columns.Add("经度", typeof(string));
            }
            if (!dt.Columns.Contains("纬度"))
            {
                dt.Columns.Add("纬度", typeof(string));
            }
            if (!dt.Columns.Contains("接收方"))
            {
                dt.Columns.Add("接收方", typeof(string));
            }
            if (!dt.Columns.Contains("联系电话"))
            {
                dt.Columns.Add("联系电话", typeof(string));
            }


            //-----------

            //--数据列转化----
            int NewCount = dt.Rows.Count;
            // The page number parsed from CountNub decides the row window.
            int MyCount = StringProcess.StrToInt(CountNub);
            int BeginCount, EndCount;
            //------------


            //--显示数据总数---------
            if (MyCount == (int)ErrCode.EmptyData)
            {
                // When the parsed value equals ErrCode.EmptyData, the window is fixed to
                // ErrCode.Days through ErrCode.Success instead of being derived from a page
                // number.
                BeginCount = (int)ErrCode.Days;
                EndCount = (int)ErrCode.Success;
            }
            else
            {
                // EndCount minus BeginCount works out to (Total − 1) × XinYongED + Success
                // whatever MyCount is. Every page therefore has the same width, and raising
                // MyCount by one moves both bounds on by Total rows.
                BeginCount = (int)ErrCode.Total * (MyCount - (int)ErrCode.XinYongED) - (int)ErrCode.XinYongED - (int)ErrCode.Success;
                EndCount = (int)ErrCode.Total * MyCount - (int)ErrCode.XinYongED - (int)ErrCode.XinYongED;
            }

            // A start past the last row gives an empty list. A start equal to the row count also
            // gives one, because the loop below runs zero times.
            if (BeginCount > NewCount)
            {
                return list;
            }
            //----------------



            //--显示结束数据---------
            if (EndCount > NewCount)
            {
                // Clamping the end to the row count lets the last page be shorter than the others
                // instead of indexing past the table.
                EndCount = NewCount;
            }


            //-------------


            for (int i = BeginCount; i < EndCount; i++)
            {
                string str = "";
                str = DBUtility.Billtype.GetBillType(EditionName, dt.Rows[i]["标准"].ToString());
                // Each row in [BeginCount, EndCount) becomes one object in table order, so the
                // list keeps whatever order the interface and GetBillTypeName produced.
                list.Add(new BusinessInReport()
                {
                    BillNumberID = dt.Rows[i]["ID"].ToString(),
                    BillCode = dt.Rows[i]["单据号"].ToString(),
                    BillTypeID = dt.Rows[i]["标准"].ToString(),
                    BillDate = dt.Rows[i]["日期"].ToString(),
                    STypeCode = dt.Rows[i]["配送方code"].ToString(),
                    STypeName = dt.Rows[i]["支付金额"].ToString(),
                    IsOver = dt.Rows[i]["配送方类型"].ToString(),
                    ToDate = dt.Rows[i]["结束日期"].ToString(),
                    BTypeCode = dt.Rows[i]["往来单位编号"].ToString(),
                    BTypeName = dt.Rows[i]["业务员"].ToString(),
                    ETypeCode = dt.Rows[i]["部门编号"].ToString(),
                    ETypeName = dt.Rows[i]["调出处"].ToString(),
                    KTypeCode = dt.Rows[i]["配送处"].ToString(),
                    KTypeName = dt.Rows[i]["配送处名称"].ToString(),
                    DTypeCode = dt.Rows[i]["配送code"].ToString(),
                    DTypeName = dt.Rows[i]["审批状态"].ToString(),
                    UserName = dt.Rows[i]["是否超期"].ToString(),
                    Comment = dt.Rows[i]["备注"].ToString(),
                    Summary = dt.Rows[i]["摘要"].ToString(),
                    Total = dt.Rows[i]["金额"].ToString(),
                    BillTypeName = dt.Rows[i]["单据类型名称"].ToString(),
                    BillType = dt.Rows[i]["单据类型"].ToString(),
                    BTypeID_ = dt.Rows[i]["往来单位ID"].ToString(),
                    AtypeName = dt.Rows[i]["科目名称"].ToString(),
                    BTypeID = dt.Rows[i]["地点名称"].ToString(),
                    AtypeID = dt.Rows[i]["科目ID"].ToString(),
                    AtypeUserCode = dt.Rows[i]["是否实结"].ToString(),
                    AtypeTotal = dt.Rows[i]["最大金额"].ToString(),
                    Ifaudit = dt.Rows[i]["是否审核"].ToString(),
                    PassTotal = dt.Rows[i]["结算金额"].ToString(),
                    Address = dt.Rows[i]["地址"].ToString(),
                    Longitude = dt.Rows[i]["经度"].ToString(),
                    Latitude = dt.Rows[i]["纬度"].ToString(),
                    Person = dt.Rows[i]["接收方"].ToString(),
                    Mobile = dt.Rows[i]["联系电话"].ToString()
                });
            }
            // All values have already been copied into strings, so the returned list holds no
            // reference to the table being disposed.
            dt.Dispose();
            return list;

        }

        /// <summary>
        /// Dealer variant of GetList. It takes DbName first, calls GetDealersBusinessInReport
        /// without DispatchState, reserves fewer columns and fills fewer properties. It pages with
        /// the same CountNub rules.
        /// </summary>
        public List<BusinessInReport> DealersGetList(string DbName, string EditionName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_, string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string CountNub, string UserID, string PTypeID_)
        {
            List<BusinessInReport> list = new List<BusinessInReport>();
            BasePhoneInterface ph = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);

            DataTable dt = new DataTable();
            // Same bill type mapping as GetList: an empty result falls back to the raw BillType.
            string strComEditionName = DBUtility.Billtype.GetBillTypeid(BillType, EditionName);
            if (strComEditionName.ToString() == "")
            {
                strComEditionName = BillType;
            }
            // The dealer interface table is also passed through Billtype.GetBillTypeName before
            // the column checks.
            dt = Billtype.GetBillTypeName(EditionName, ph.GetDealersBusinessInReport(DbName, SortID, STypeID_, IsBusiness, BTypeID_, ETypeID_, ETypeID2_, KTypeID_, DTypeID_, BillCode, strComEditionName, Comment, BeginDate, EndDate, JHBeginDate, JHEndDate, ZT, DJTQ, UserID, PTypeID_));

            // Only the columns read below are reserved here. The extra ones GetList reserves, such
            // as 结束日期 or 地址, are neither added nor read by this method.
            if (!dt.Columns.Contains("科目ID"))
            {
                dt.Columns.Add("科目ID", typeof(string));
            }
            if (!dt.Columns.Contains("科目名称"))
            {
                dt.Columns.Add("科目名称", typeof(string));
            }
            if (!dt.Columns.Contains("是否实结"))
            {
                dt.Columns.Add("是否实结", typeof(string));
            }
            if (!dt.Columns.Contains("最大金额"))
            {
                dt.Columns.Add("最大金额", typeof(string));
            }
            if (!dt.Columns.Contains("配送方code"))
            {
                dt.Columns.Add("配送方code", typeof(string));
            }
            if (!dt.Columns.Contains("支付金额"))
            {
                dt.Columns.Add("支付金额", typeof(string));
            }
            if (!dt.Columns.Contains("配送code"))
            {
                dt.Columns.Add("配送code", typeof(string));
            }
            if (!dt.Columns.Contains("审批状态"))
            {
                dt.Columns.Add("审批状态", typeof(string));
            }
            if (!dt.Columns.Contains("摘要"))
            {
                dt.Columns.Add("摘要", typeof(string));
            }
            if (!dt.Columns.Contains("往来单位ID"))
            {
                dt.Columns.Add("往来单位ID", typeof(string));
            }
            if (!dt.Columns.Contains("配送方名称"))
            {
                dt.Columns.Add("配送方名称", typeof(string));
            }
            if (!dt.Columns.Contains("配送状态"))
            {
                dt.Columns.Add("配送状态", typeof(string));
            }
            if (!dt.Columns.Contains("是否审核"))
            {
                dt.Columns.Add("是否审核", typeof(string));
            }
       


            //---------------


            int NewCount = dt.Rows.Count;
            int MyCount = StringProcess.StrToInt(CountNub);
            int BeginCount, EndCount;
            // Same window rule as GetList: ErrCode.EmptyData selects the fixed Days-to-Success
            // window, and any other page number gets a window of constant width that moves on by
            // Total rows per page.
            if (MyCount == (int)ErrCode.EmptyData)
            {
                BeginCount = (int)ErrCode.Days;
                EndCount = (int)ErrCode.Success;
            }
            else
            {
                BeginCount = (int)ErrCode.Total * (MyCount - (int)ErrCode.XinYongED) - (int)ErrCode.XinYongED - (int)ErrCode.Success;
                EndCount = (int)ErrCode.Total * MyCount - (int)ErrCode.XinYongED - (int)ErrCode.XinYongED;
            }

            // A page starting past the row count returns an empty list before any row is read.
            if (BeginCount > NewCount)
            {
                return list;
            }
            if (EndCount > NewCount)
            {
                // The end is clamped so a partial last page reads only the rows that exist.
                EndCount = NewCount;
            }
            for (int i = BeginCount; i < EndCount; i++)
            {
                string str = "";
                str = DBUtility.Billtype.GetBillType(EditionName, dt.Rows[i]["标准"].ToString());
                // Unlike GetList, this initializer does not assign IsOver, ToDate, BTypeID,
                // PassTotal, Address, Longitude, Latitude, Person or Mobile, so dealer items carry
                // null in those properties.
                list.Add(new BusinessInReport()
                {
                    BillNumberID = dt.Rows[i]["ID"].ToString(),
                    BillCode = dt.Rows[i]["单据号"].ToString(),
                    BillTypeID = dt.Rows[i]["标准"].ToString(),
                    BillDate = dt.Rows[i]["日期"].ToString(),
                    STypeCode = dt.Rows[i]["配送方code"].ToString(),
                    STypeName = dt.Rows[i]["支付金额"].ToString(),
                    BTypeCode = dt.Rows[i]["往来单位编号"].ToString(),
                    BTypeName = dt.Rows[i]["业务员"].ToString(),
                    ETypeCode = dt.Rows[i]["部门编号"].ToString(),
                    ETypeName = dt.Rows[i]["调出处"].ToString(),
                    KTypeCode = dt.Rows[i]["配送处"].ToString(),
                    KTypeName = dt.Rows[i]["配送处名称"].ToString(),
                    DTypeCode = dt.Rows[i]["配送code"].ToString(),
                    DTypeName = dt.Rows[i]["审批状态"].ToString(),
                    UserName = dt.Rows[i]["是否超期"].ToString(),
                    Comment = dt.Rows[i]["备注"].ToString(),
                    Summary = dt.Rows[i]["摘要"].ToString(),
                    Total = dt.Rows[i]["金额"].ToString(),
                    BillTypeName = dt.Rows[i]["单据类型名称"].ToString(),
                    BillType = dt.Rows[i]["单据类型"].ToString(),
                    BTypeID_ = dt.Rows[i]["往来单位ID"].ToString(),
                    AtypeName = dt.Rows[i]["科目名称"].ToString(),
                    AtypeID = dt.Rows[i]["科目ID"].ToString(),
                    AtypeUserCode = dt.Rows[i]["是否实结"].ToString(),
                    AtypeTotal = dt.Rows[i]["最大金额"].ToString(),
                    Ifaudit = dt.Rows[i]["是否审核"].ToString()

                });
            }
            // The list holds only copied strings, so disposing the table here does not affect the
            // returned items.
            dt.Dispose();
            return list;
        }
    }
}
