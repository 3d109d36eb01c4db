/*
 * Declares the request shapes for the report queries. Each class is only public get/set properties
 * with no logic, so whatever fills an instance decides which fields matter. Every class carries
 * DbName and EditionName, and most add CodeWord, LoginID, STypeID_ and other TypeID_ filters.
 * Values are strings except NotZero, ClassLinear/classLinear, HasDraft and, in two classes,
 * CountNub. Those are int, so they read 0 until set rather than null. Several classes have
 * identical property sets but do not inherit from one another, so a change to one is never picked
 * up by its look-alikes.
 */
namespace Model.JsonClass
{
    /// <summary>
    /// Request of GetReportPower (权限功能), GetReportALLPower (ALL权限功能), GetReportIFPower (根据条件选择权限功能).
    /// </summary>
    public class GetReportPowerObject
    {
        /// <summary>
        /// Shared by the three power queries, so adding or renaming a property here changes the
        /// request for all of them at once.
        /// </summary>
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string UserLimitType { get; set; }
        public string YZM { get; set; }
    }

    /// <summary>
    /// Request of TodayDataa (今日在线报表--经营报表).
    /// </summary>
    public class TodayDataaRootObject
    {
        /// <summary>
        /// BeginDate and EndDate are plain strings, so nothing here checks their format or that
        /// BeginDate comes before EndDate.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of TodayDataaFZ (服装今日在线报表--经营报表).
    /// </summary>
    public class fzTodayDataaRootObject
    {
        /// <summary>
        /// Same six properties as TodayDataaRootObject plus LoginID and Type; the two are separate
        /// types, so a change to one does not reach the other.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Request of GetTodaySaleInfo (销售排行榜今日), GetMonthSaleInfo (销售排行榜本月).
    /// </summary>
    public class GetTodaySaleInfoRootObject
    {
        /// <summary>
        /// Has no date property, so the today or month period has to be fixed by the query that
        /// receives it, not by a value sent here.
        /// </summary>
        public string Cmode { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetSaleTopDataList (销售排行榜).
    /// </summary>
    public class GetSaleTopDataListRootObject
    {
        /// <summary>
        /// Holds the properties of GetTodaySaleInfoRootObject plus CodeWord, DateType, LoginID and
        /// SortID.
        /// </summary>
        public string Cmode { get; set; }
        public string CodeWord { get; set; }
        public string DateType { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetReportDaySumMary (今日抄单汇总数据).
    /// </summary>
    public class ReportDaySumObject
    {
        /// <summary>
        /// Only a date range and the two database fields every request here carries; there is no
        /// STypeID_ or LoginID filter.
        /// </summary>
        public string BeginDate { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
    }

    /// <summary>
    /// Request of GetDaySaleBTypeList (获取当日客户销售数据), GetDaySaleUserData (获取当日业务员销售数据).
    /// </summary>
    public class GetDaySaleBTypeList
    {
        /// <summary>
        /// Takes a single BillDate instead of a range; GetDaySalePTypeList below is this same set
        /// plus DataType.
        /// </summary>
        public string BillDate { get; set; }
        public string CodeWord { get; set; }
        /// <summary>
        /// Kept as a string here, while GetSaleOrderPTypeReportObject and
        /// GetFZStockAreaReportObject declare CountNub as int.
        /// </summary>
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetDaySalePTypeList (获取当日商品销售数据).
    /// </summary>
    public class GetDaySalePTypeList
    {
        public string BillDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        /// <summary>
        /// The only property not also found in GetDaySaleBTypeList.
        /// </summary>
        public string DataType { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetBossReportList (老板一张表).
    /// </summary>
    public class GetBossReportListObject
    {
        /// <summary>
        /// Same date, CodeWord and LoginID fields as GetStockARTotalReport, but with UserID in
        /// place of KTypeID_.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
        public string UserID { get; set; }
    }

    /// <summary>
    /// Request of GetBusinessInReport (经营历程状况报表OR业务草稿报表 第一部分--查询相关所有订单), GetDealersBusinessInReport (经营历程状况报表OR业务草稿报表 第一部分--查询相关所有订单).
    /// </summary>
    public class GetBusinessInReportRootObject
    {
        /// <summary>
        /// The widest request in this file. It holds two date ranges, BeginDate/EndDate and
        /// JHBeginDate/JHEndDate, and two employee-type properties, ETypeID_ and ETypeID2_. The
        /// next two classes then look up a single bill by BillTypeID and BillNumberID.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string BillCode { get; set; }
        public string BillType { get; set; }
        public string Comment { get; set; }
        public string CountNub { get; set; }
        public string DJTQ { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string DispatchState { get; set; }
        public string ETypeID2_ { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// IsBusiness also appears in the header and body requests below, so the same value can be
        /// carried through all three steps.
        /// </summary>
        public string IsBusiness { get; set; }
        public string JHBeginDate { get; set; }
        public string JHEndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
        public string ZT { get; set; }
    }

    /// <summary>
    /// Request of GetBusinessBillReport (经营历程状况报表OR业务草稿报表 第二部分--根据类型ID和单据ID查表头).
    /// </summary>
    public class GetBusinessBillReportRootObject
    {
        /// <summary>
        /// Identifies one bill by BillTypeID plus BillNumberID. Both are strings, so an ID read
        /// from a numeric column has to be converted before it is set.
        /// </summary>
        public string BillNumberID { get; set; }
        public string BillTypeID { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string IsBusiness { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetBusinessBillListReport (经营历程状况报表OR业务草稿报表 第三部分---------根据类型ID和单据ID查表身).
    /// </summary>
    public class GetBusinessBillListReportRootObject
    {
        /// <summary>
        /// Same keys as GetBusinessBillReportRootObject plus CountNub and UsedType.
        /// </summary>
        public string BillNumberID { get; set; }
        public string BillTypeID { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string IsBusiness { get; set; }
        public string SortID { get; set; }
        public string UsedType { get; set; }
    }

    /// <summary>
    /// Request of GetSaleDetailReport (销售明细报表), GetSaleReport (历销), GetFZSaleDetailReport (服装商品销售数据).
    /// </summary>
    public class GetSaleDetailReportRootObject
    {
        /// <summary>
        /// GetEmployeeSaleReportRootObject and GetProcurementDetailObject declare exactly these
        /// properties, but as separate types, so a property added here is not added there.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        /// <summary>
        /// An int rather than a string like the filters around it, so it is 0 when never assigned.
        /// </summary>
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetPTypeSaleReport (商品销售统计表), GetBTypeSaleReport (客户销售统计表), GetStockSaleReport (仓库销售统计表).
    /// </summary>
    public class GetPTypeSaleReportRootObject
    {
        /// <summary>
        /// The sale-detail set plus ClassLinear, reused by three statistics queries.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        /// <summary>
        /// Spelled with a capital C here but as classLinear in GetStockReportRootObject. C# names
        /// are case-sensitive, so code touching either must use the exact spelling.
        /// </summary>
        public int ClassLinear { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetEmployeeSaleReport (职员销售统计表).
    /// </summary>
    public class GetEmployeeSaleReportRootObject
    {
        /// <summary>
        /// Identical in shape to GetSaleDetailReportRootObject.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetSaleOrderPTypeSumReport (销售订单商品汇总报表 dranevel), GetSaleOrderPTypeDetailReport (销售订单商品汇总明细报表 dranevel).
    /// </summary>
    public class GetSaleOrderPTypeReportObject
    {
        /// <summary>
        /// Has both date ranges like GetBusinessInReportRootObject, but no SortID or DTypeID_.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        /// <summary>
        /// Declared as int here, so only whole numbers fit, and an unset value is 0 rather than the
        /// null of the string CountNub in other classes.
        /// </summary>
        public int CountNub { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string JHBeginDate { get; set; }
        public string JHEndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetStockARTotalReport (余额数据), GetSaleTotalReport (销售数据).
    /// </summary>
    public class GetStockARTotalReport
    {
        /// <summary>
        /// Shared by the balance and sales totals queries; KTypeID_ is its only filter beyond
        /// STypeID_ and the login fields.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetStockReport (库存状况报表), GetStockLinearReport (库存状况线性报表).
    /// </summary>
    public class GetStockReportRootObject
    {
        /// <summary>
        /// Same properties as GetXNStockReportRootObject plus classLinear, with no date fields.
        /// </summary>
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
        public int classLinear { get; set; }
    }

    /// <summary>
    /// Request of GetStockMXReport (库存状况明细报表).
    /// </summary>
    public class GetStockFZReportRootObject
    {
        /// <summary>
        /// Narrows stock by ColorID and SizeID on top of PTypeID_ and KTypeID_.
        /// GetFZStockAreaDetailReportObject has the same properties except NotZero.
        /// </summary>
        public string CodeWord { get; set; }
        public string ColorID { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SizeID { get; set; }
    }

    /// <summary>
    /// Request of GetStockDetailReport.
    /// </summary>
    public class GetStockDetailReportRootObject
    {
        /// <summary>
        /// Unlike the other stock requests, it has a date range, BTypeID_ and ETypeID_, and it has
        /// no NotZero.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetStockCargoReport (货位库存报表), GetStockAreaReport (库存分布表), DelarsGetStockAreaReport (库存分布表 经销商版).
    /// </summary>
    public class GetStockAreaReportRootObject
    {
        /// <summary>
        /// Same as GetXNStockReportRootObject plus CargoID. It is reused by three queries, so a
        /// change here affects all of them.
        /// </summary>
        public string CargoID { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetXNStockReport (虚拟库存状况报表), GetXNStockAreaReport (虚拟库存分布表).
    /// </summary>
    public class GetXNStockReportRootObject
    {
        /// <summary>
        /// GetStockReportRootObject and GetStockAreaReportRootObject extend this set by one
        /// property each, but they copy it rather than inherit it.
        /// </summary>
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetFZStockAreaReport (服装库存分布接口 dranevel).
    /// </summary>
    public class GetFZStockAreaReportObject
    {
        /// <summary>
        /// Keeps CountNub as an int and has no NotZero or SortID, unlike
        /// GetStockAreaReportRootObject.
        /// </summary>
        public string CodeWord { get; set; }
        public int CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetFZStockAreaDetailReport (服装库存分布明细接口 dranevel).
    /// </summary>
    public class GetFZStockAreaDetailReportObject
    {
        public string CodeWord { get; set; }
        public string ColorID { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SizeID { get; set; }
    }

    /// <summary>
    /// Request of GetReceivableListReport (应收明细报表), GetReceivableListReportfz (服装应收明细报表), GetPayableListReport (应付明细报表).
    /// </summary>
    public class GetReceivableListReportRootObject
    {
        /// <summary>
        /// Serves both the receivable and the payable detail queries with one BTypeID_ and date
        /// range; it has no LoginID.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetDealersBTypeAPTotalReport (应收应付报表), GetBTypeAPTotalReport (应收应付报表).
    /// </summary>
    public class GetBTypeAPTotalReportRootObject
    {
        /// <summary>
        /// GetBTypeAPTotalLinearReportRootObject below has exactly these seven properties; the two
        /// are unrelated types, so a change to one does not reach the other.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetBTypeAPTotalLinearReport (应收应付报线性表), GetDealersBTypeAPTotalLinearReport (应收应付报线性表).
    /// </summary>
    public class GetBTypeAPTotalLinearReportRootObject
    {
        public string BTypeID_ { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetATypeTotalReport (现金银行余额报表).
    /// </summary>
    public class GetATypeTotalReportRootObject
    {
        /// <summary>
        /// HasDraft is an int and reads 0 when unset. The detail request below adds a date range
        /// and drops SortID.
        /// </summary>
        public string ATypeID_ { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public int HasDraft { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetATypeDetailTotalReport (银行帐户明细帐功能).
    /// </summary>
    public class GetATypeTotalDetailReportRootObject
    {
        public string ATypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public int HasDraft { get; set; }
        public string LoginID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetCostReport (费用报表).
    /// </summary>
    public class GetCostReportRootObject
    {
        /// <summary>
        /// Combines ATypeID_ and HasDraft from the account requests with ETypeID_, NotZero and a
        /// date range.
        /// </summary>
        public string ATypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public int HasDraft { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetProcurementDetailStat (采购明细报表).
    /// </summary>
    public class GetProcurementDetailObject
    {
        /// <summary>
        /// Same properties as GetSaleDetailReportRootObject.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string SortID { get; set; }
    }

    /// <summary>
    /// Request of GetProcurementGoodsStat (加入采购类报表，商品采购统计).
    /// </summary>
    public class GetProcurementGoodsStatObject
    {
        /// <summary>
        /// Has no SortID and spells its start date beginDate.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        /// <summary>
        /// Lower-case b, while the other date-range requests here use BeginDate, apart from
        /// GetProcurementSupplierStatObject. C# treats the two spellings as different names.
        /// </summary>
        public string beginDate { get; set; }
    }

    /// <summary>
    /// Request of GetProcurementSupplierStat (加入采购类报表，供应商采购统计).
    /// </summary>
    public class GetProcurementSupplierStatObject
    {
        /// <summary>
        /// Identical in shape to GetProcurementGoodsStatObject, including the beginDate spelling.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DTypeID_ { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public int NotZero { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        public string beginDate { get; set; }
    }
}
