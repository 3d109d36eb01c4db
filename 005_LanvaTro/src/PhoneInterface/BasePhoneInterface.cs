using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using DBUtility.DBManager;
using Newtonsoft.Json;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口的数据访问: reports (the bills and customers groups add their own pieces of this class).
    /// The queries read the ERP tables named by the edition classes: PType, BType, Stock, Employee,
    /// Department, AType, GoodsStocks, BType_ArApTotal, AType_Total, BillIndex, salebill, BillName, Price.
    /// An empty filter value matches every row.
    /// </summary>
    public partial class BasePhoneInterface : PhoneInterfaceManger
    {
        /// <summary>销售类单据 (销售单, 销售退货单)</summary>
        const string SaleBills = "('11','45')";
        /// <summary>进货类单据 (进货单, 进货退货单)</summary>
        const string BuyBills = "('34','6')";
        /// <summary>商品/仓库/单位/职员 filters shared by the bill queries; @PTypeID etc. must be given</summary>
        const string BillFilter = " and (@KTypeID='' or bi.KTypeID like @KTypeID+'%') and (@PTypeID='' or sb.PTypeID like @PTypeID+'%')"
            + " and (@BTypeID='' or bi.BTypeID like @BTypeID+'%') and (@ETypeID='' or bi.ETypeID like @ETypeID+'%')"
            + " and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate and bi.draft='0'";
        /// <summary>仓库权限: the login sees the stores in Belrator_KRight ('00000' = all)</summary>
        const string KRight = " and exists(select 1 from Belrator_KRight r where r.Etypeid=@LoginID and (r.RightID='00000' or k.TypeID like r.RightID+'%'))";

        DataTable Query(string DbName, string sql, params SqlParameter[] ps)
        {
            return QuerySet(DbName, sql, ps).Tables[0];
        }

        /// <summary>Runs a query on database DbName with its parameters</summary>
        DataSet QuerySet(string DbName, string sql, params SqlParameter[] ps)
        {
            return SQLDBManger.getDbHelper(DbName).Query(Columns(sql), ps);
        }

        /// <summary>The query with the edition's column names of the product (p), customer (b) and employee (e, c, e1-e4) records</summary>
        string Columns(string sql)
        {
            sql = Regex.Replace(sql, @"\bp\.(TypeID|UserCode|FullName)\b", m => "p." + (m.Groups[1].Value == "TypeID" ? PId : m.Groups[1].Value == "UserCode" ? PCode : PName));
            sql = Regex.Replace(sql, @"\bb\.(TypeID|FullName)\b", m => "b." + (m.Groups[1].Value == "TypeID" ? BId : BName));
            return Regex.Replace(sql, @"\b(e[1-4]?|c)\.(TypeID|FullName)\b", m => m.Groups[1].Value + "." + (m.Groups[2].Value == "TypeID" ? EId : EName));
        }

        /// <summary>The receivable (ARTotal) and payable (APTotal) of each customer (BTypeID)</summary>
        protected virtual string ArApTotal { get { return "BType_ArApTotal"; } }

        /// <summary>The id, or "" (every row) for the callers' "all" values: "", "0", "ALL", "ITEM-00000002"</summary>
        static string All(string id)
        {
            id = id?.Trim();
            return id == null || id == "0" || id == "ALL" || id == "ITEM-00000002" ? "" : id;
        }

        /// <summary>The id of a class, or the root class "00000" for the callers' "all" values</summary>
        static string Root(string id)
        {
            return All(id) == "" ? "00000" : id;
        }

        static SqlParameter[] BillParams(string BeginDate, string EndDate, string KTypeID, string PTypeID, string ETypeID, string BTypeID)
        {
            return new[] { P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@KTypeID", All(KTypeID)), P("@PTypeID", All(PTypeID)), P("@ETypeID", All(ETypeID)), P("@BTypeID", All(BTypeID)) };
        }

        /// <summary>The first table of a result set</summary>
        public DataTable getDataTable(DataSet ds)
        {
            return ds.Tables[0];
        }

        #region 库存
        /// <summary>
        /// 库存状况: one row per product class (classLinear 0) or per product, with the stock of the chosen stores
        /// </summary>
        public DataTable GetStockReport(string DbName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string UserId, int NotZero, int classLinear)
        {
            string sql = "select p.UserCode as UserCode,p.TypeID as PTypeID,p.TypeID as PTypeID_,p.ParID,p.ParID as ParID_,p.Sonnum,p.Standard as PStandard,p.Type as PType,p.FullName as PTypeName,p.Unit1 as Unit,"
                + "isnull(sum(g.Qty),0) as Qty,p.Unit2 as Unit1,cast(p.UnitRate1 as varchar(50)) as sUnitQty,cast(case when isnull(sum(g.Qty),0)=0 then 0 else isnull(sum(g.Total),0)/sum(g.Qty) end as varchar(50)) as Price,"
                + "cast(case when isnull(sum(g.Qty),0)=0 then 0 else isnull(sum(g.Total),0)/sum(g.Qty) end as varchar(50)) as AveTotal,"
                + "cast(p.Preprice4 as varchar(50)) as RetailPrice,cast(isnull(sum(g.Total),0) as varchar(50)) as Total from PType p left join GoodsStocks g on g.PTypeID like p.TypeID+'%' and (@KTypeID='' or g.KTypeID like @KTypeID+'%')"
                + " where p.deleted!='1' and p.TypeID<>'00000' and " + (classLinear == 0 ? "p.ParID=@PTypeID" : "p.Sonnum=0 and p.TypeID like @PTypeID+'%'")
                + " group by p.UserCode,p.TypeID,p.ParID,p.Sonnum,p.Standard,p.Type,p.FullName,p.Unit1,p.Unit2,p.UnitRate1,p.Preprice4"
                + (NotZero == 1 ? " having isnull(sum(g.Qty),0)<>0" : "") + " order by p.TypeID";
            return Query(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@PTypeID", classLinear == 0 ? Root(PTypeID_) : All(PTypeID_)));
        }

        /// <summary>
        /// 库存状况线性表: every product with stock, as JSON
        /// </summary>
        public string GetLinearList(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string UserId, string DbName, int NotZero)
        {
            return JsonConvert.SerializeObject(GetStockReport(DbName, SortID, KTypeID_, PTypeID_, STypeID_, j, UserId, NotZero, 1));
        }

        /// <summary>
        /// 商品收发明细: the bill lines of a product in a period, with the quantity in (Rqty) and out (Cqty)
        /// </summary>
        public DataTable GetStockDetailReport(string DbName, string SortID, string BeginDate, string EndDate, string PTypeID_, string BTypeID_, string ETypeID_, string KTypeID_, string STypeID_, string UserId, ref string Read_Type)
        {
            string sql = "select bi.BillNumberId,bi.BillDate,bi.BillCode,bi.BillType as BillTypeID,n.BillName,bi.Comment,p.TypeID as Ptypeid,p.UserCode as PuserCode,p.FullName as Pfullname,"
                + "p.Standard as PStandard,p.Type as PType,case when sb.Qty>0 then sb.Qty else 0 end as Rqty,case when sb.Qty<0 then -sb.Qty else 0 end as Cqty,sb.Price as CostPrice,"
                + "k.TypeID as Stypeid,k.UserCode as Susercode,k.FullName as Sfullname,(select isnull(sum(g.Qty),0) from GoodsStocks g where g.PTypeID=sb.PTypeID) as BeforeData"
                + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId join PType p on p.TypeID=sb.PTypeID left join Stock k on k.TypeID=bi.KTypeID"
                + " left join BillName n on n.Billtype=bi.BillType where 1=1" + BillFilter + " order by bi.BillDate,bi.BillNumberId";
            return Query(DbName, sql, BillParams(BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID_, BTypeID_));
        }

        /// <summary>
        /// 余额数据: stock quantity and value, cash and bank, receivable and payable totals (value in column 2)
        /// </summary>
        public DataTable GetStockARTotalReport(string DbName, string stypeid, string KTypeID_, string Loginid)
        {
            string sql = "select 'Qty' as Name,'' as Code,isnull(sum(Qty),0) as Total from GoodsStocks where (@KTypeID='' or KTypeID like @KTypeID+'%')"
                + " union all select 'Total','',isnull(sum(Total),0) from GoodsStocks where (@KTypeID='' or KTypeID like @KTypeID+'%')"
                + " union all select 'AccountTotal','',isnull(sum(Total),0) from AType_Total"
                + " union all select 'ARTotal','',isnull(sum(ARTotal),0) from " + ArApTotal + " a"
                + " union all select 'APTotal','',isnull(sum(APTotal),0) from " + ArApTotal + " a";
            return Query(DbName, sql, P("@KTypeID", All(KTypeID_)));
        }

        /// <summary>
        /// 销售数据: profit, payments, collections, sales amount, quantity and bill count of a period (value in column 2)
        /// </summary>
        public DataTable GetSaleTotalReport(string DbName, string stypeid, string BeginDate, string EndDate)
        {
            string period = " bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate and bi.draft='0'";
            string sql = "select 'SaleProfit' as Name,'' as Code,isnull(sum(sb.Total-sb.Qty*sb.CostPrice),0) as Total from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId where bi.BillType in " + SaleBills + " and" + period
                + " union all select 'PayTotal','',isnull(sum(bi.TotalMoney),0) from BillIndex bi where bi.BillType='66' and" + period
                + " union all select 'CollectionTotal','',isnull(sum(bi.TotalMoney),0) from BillIndex bi where bi.BillType='4' and" + period
                + " union all select 'SaleTotal','',isnull(sum(sb.Total),0) from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId where bi.BillType in " + SaleBills + " and" + period
                + " union all select 'SaleQty','',isnull(sum(sb.Qty),0) from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId where bi.BillType in " + SaleBills + " and" + period
                + " union all select 'SaleCount','',count(*) from BillIndex bi where bi.BillType in " + SaleBills + " and" + period;
            return Query(DbName, sql, P("@BeginDate", BeginDate), P("@EndDate", EndDate));
        }

        /// <summary>
        /// 货位库存
        /// </summary>
        public DataSet GetStockCargoReport(string DbName, string KTypeID_, string LoginID, string CargoID)
        {
            string sql = "select g.GoodsOrder as CargoID,g.GoodsNumber as CargoName,p.TypeID as PTypeID_,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Standard,p.Type,p.Area,"
                + "'' as PerMitNo,'' as Vendor,p.Unit1 as Unit,g.Qty,g.Qty as UQty,g.Total from GoodsStocks g join PType p on p.TypeID=g.PTypeID"
                + " where g.KTypeID=@KTypeID and (@CargoID='' or g.GoodsOrder=@CargoID) order by g.GoodsOrder,p.TypeID";
            return QuerySet(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@CargoID", CargoID));
        }

        /// <summary>
        /// 库存分布: the stock of each product in each store the login may see, as JSON
        /// </summary>
        public string GetStockAreaReport(string DbName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string CountNub, string UserId, string CargoID, int NotZero)
        {
            string sql = "select k.TypeID as KTypeID_,k.FullName as KTypeName,p.TypeID as PTypeID_,p.ParID as ParID_,cast(p.Sonnum as varchar(50)) as Sonnum,p.UserCode as BarCode,p.FullName as PTypeName,"
                + "p.Standard as PStandard,p.Type as PType,p.Unit1 as Unit,'' as ColorID,'' as ColorName,'' as SizeId,'' as SizeName,sum(g.Qty) as Qty,"
                + "case when sum(g.Qty)=0 then 0 else sum(g.Total)/sum(g.Qty) end as Price,cast(sum(g.Total) as varchar(50)) as AveTotal,cast(p.Preprice4 as varchar(50)) as RetailPrice,sum(g.Total) as Total"
                + " from GoodsStocks g join PType p on p.TypeID=g.PTypeID join Stock k on k.TypeID=g.KTypeID"
                + " where (@KTypeID='' or g.KTypeID like @KTypeID+'%') and (@PTypeID='' or g.PTypeID like @PTypeID+'%')" + KRight.Replace("@LoginID", "@UserId")
                + " group by k.TypeID,k.FullName,p.TypeID,p.ParID,p.Sonnum,p.UserCode,p.FullName,p.Standard,p.Type,p.Unit1,p.Preprice4"
                + (NotZero == 1 ? " having sum(g.Qty)<>0" : "") + " order by p.TypeID,k.TypeID";
            return JsonConvert.SerializeObject(Query(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@PTypeID", All(PTypeID_)), P("@UserId", UserId)));
        }

        /// <summary>
        /// 库存分布 经销商版
        /// </summary>
        public DataTable GetDelarsList(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string LoginID, string DbName)
        {
            return JsonConvert.DeserializeObject<DataTable>(GetStockAreaReport(DbName, SortID, KTypeID_, PTypeID_, STypeID_, "0", LoginID, "", 0));
        }

        /// <summary>
        /// 虚拟库存分布: stock less the quantity still on open sale orders (OrderIndex/salebill), for the given year and month
        /// </summary>
        public DataTable GetXNStockAreaReport(string DbName, string SortID, string STypeID_, string KTypeID_, string PTypeID_, string Year, string Month, string LoginID, int NotZero)
        {
            string sql = "select p.TypeID as PTypeID_,p.FullName as 商品名称,k.TypeID as KTypeID_,k.FullName as 仓库名称,p.Unit1 as 单位,"
                + "sum(g.Qty)-isnull((select sum(sb.Qty) from OrderIndex o join salebill sb on sb.BillNumberId=o.BillNumberId where sb.PTypeID=p.TypeID and o.KTypeID=k.TypeID"
                + " and year(o.BillDate)<=@Year and (year(o.BillDate)<@Year or month(o.BillDate)<=@Month)),0) as 数量,"
                + "case when sum(g.Qty)=0 then 0 else sum(g.Total)/sum(g.Qty) end as 单价,sum(g.Total) as 金额"
                + " from GoodsStocks g join PType p on p.TypeID=g.PTypeID join Stock k on k.TypeID=g.KTypeID"
                + " where (@KTypeID='' or g.KTypeID like @KTypeID+'%') and (@PTypeID='' or g.PTypeID like @PTypeID+'%')" + KRight
                + " group by p.TypeID,p.FullName,k.TypeID,k.FullName,p.Unit1" + (NotZero == 1 ? " having sum(g.Qty)<>0" : "") + " order by p.TypeID,k.TypeID";
            return Query(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@PTypeID", All(PTypeID_)), P("@Year", Year), P("@Month", Month), P("@LoginID", LoginID));
        }

        /// <summary>
        /// 库存状况明细 (颜色尺码)
        /// </summary>
        public DataTable GetStockMXReport(string DbName, string KTypeID_, string PTypeID_, string ColorID, string SizeID, int j, string LoginID, string PNum, string KNum, int NotZero, string STypeID_)
        {
            string sql = "select p.Sonnum as 序号,p.ParID as 父商品编码,p.TypeID as 商品编码,p.FullName as 商品名称,'' as 颜色编码,'' as 颜色名称,'' as 尺码ID,'' as 尺码名称,"
                + "p.Unit1 as 单位,sum(g.Qty) as 库存数量,p.recprice as 最近进价,case when sum(g.Qty)=0 then 0 else sum(g.Total)/sum(g.Qty) end as 平均金额,"
                + "p.Preprice4 as 零售价,sum(g.Total) as 商品金额合计 from GoodsStocks g join PType p on p.TypeID=g.PTypeID join Stock k on k.TypeID=g.KTypeID"
                + " where (@KTypeID='' or g.KTypeID like @KTypeID+'%') and (@PTypeID='' or g.PTypeID like @PTypeID+'%')" + KRight
                + " group by p.Sonnum,p.ParID,p.TypeID,p.FullName,p.Unit1,p.recprice,p.Preprice4" + (NotZero == 1 ? " having sum(g.Qty)<>0" : "") + " order by p.TypeID";
            return Query(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@PTypeID", All(PTypeID_)), P("@LoginID", LoginID));
        }

        /// <summary>
        /// 服装库存分布: the products (result), each product's stock per store (Kdt) and the stores (Pdt)
        /// </summary>
        public DataTable GetFZStockAreaReportList(string DbName, string LoginID, string STypeID_, string KTypeID_, string PTypeID_, int j, ref DataTable Kdt, ref DataTable Pdt)
        {
            string where = " where (@KTypeID='' or g.KTypeID like @KTypeID+'%') and (@PTypeID='' or g.PTypeID like @PTypeID+'%')" + KRight;
            SqlParameter[] ps = { P("@KTypeID", All(KTypeID_)), P("@PTypeID", All(PTypeID_)), P("@LoginID", LoginID) };
            Kdt = Query(DbName, "select g.PTypeID as PTypeID_,k.TypeID as KTypeID_,k.FullName as KTypeName,sum(g.Qty) as Qty,sum(g.Total) as [251]"
                + " from GoodsStocks g join Stock k on k.TypeID=g.KTypeID" + where + " group by g.PTypeID,k.TypeID,k.FullName", ps);
            Pdt = Query(DbName, "select distinct k.TypeID as KTypeID_,k.FullName as KTypeName from GoodsStocks g join Stock k on k.TypeID=g.KTypeID" + where, Copy(ps));
            return Query(DbName, "select p.TypeID as PTypeID_,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Unit1 as Unit,sum(g.Qty) as Qty,sum(g.Total) as Total"
                + " from GoodsStocks g join PType p on p.TypeID=g.PTypeID join Stock k on k.TypeID=g.KTypeID" + where
                + " group by p.TypeID,p.UserCode,p.FullName,p.Unit1 order by p.TypeID", Copy(ps));
        }

        /// <summary>
        /// 盘点是不是有进行中的盘点: a stock-take bill of the store still in draft
        /// </summary>
        public override bool StockPDState(string DbName, string KTypeID_, string Time)
        {
            return Query(DbName, "select top 1 BillNumberId from BillIndex where BillType='202' and draft='1' and KTypeID=@KTypeID and BillDate<=@Time",
                P("@KTypeID", All(KTypeID_)), P("@Time", Time)).Rows.Count > 0;
        }

        /// <summary>
        /// 批次库存分布
        /// </summary>
        public DataTable GetStockGoodsNumber(string DbName, string KTypeID_, string PTypeID_)
        {
            return GetGoodsNumber(DbName, KTypeID_, PTypeID_);
        }

        /// <summary>
        /// 批次查询: the batches of a product in stock
        /// </summary>
        public DataTable GetGoodsNumber(string DbName, string KTypeID_, string PTypeID_)
        {
            string sql = "select k.TypeID as KTypeID_,k.UserCode as KUserCode,k.FullName as SFullName,p.TypeID as PTypeID_,p.UserCode as PUserCode,p.FullName as PFullName,"
                + "g.Qty,g.Price as CostPrice,g.GoodsNumber,convert(varchar(100),g.ProduceDate,120) as ProduceDate,convert(varchar(100),g.ValidDate,120) as ValidDate,"
                + "g.GoodsOrder as StockUniqueID,g.GoodsOrder from GoodsStocks g join PType p on p.TypeID=g.PTypeID join Stock k on k.TypeID=g.KTypeID"
                + " where (@KTypeID='' or g.KTypeID=@KTypeID) and (@PTypeID='' or g.PTypeID=@PTypeID) order by g.ValidDate";
            return Query(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@PTypeID", All(PTypeID_)));
        }

        /// <summary>
        /// 批次跟踪: the bills that moved a batch
        /// </summary>
        public DataTable GetListTrack(string DbName, string KTypeID_, string PTypeID_, string JobNumber, string BeginDate, string EndDate, string LoginId)
        {
            string sql = "select p.TypeID as PTypeID_,p.UserCode as PUserCode,p.FullName as PFullName,k.TypeID as KTypeID_,k.UserCode as KUserCode,k.FullName as SFullName,"
                + "bi.BillDate,bi.BillCode,bi.BillNumberId as BillNumberID,sb.GoodsNumber as JobNumber,bi.BillType as BillTypeID,n.BillName as BillTypeName,"
                + "convert(varchar(100),sb.ProduceDate,120) as ProcudeDate,sb.Qty,b.TypeID as BTypeID_,b.FullName as BTypeName,convert(varchar(100),sb.ValidDate,120) as ValiditEDate"
                + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId join PType p on p.TypeID=sb.PTypeID left join Stock k on k.TypeID=bi.KTypeID"
                + " left join BType b on b.TypeID=bi.BTypeID left join BillName n on n.Billtype=bi.BillType"
                + " where (@KTypeID='' or bi.KTypeID=@KTypeID) and sb.PTypeID=@PTypeID and (@JobNumber='' or sb.GoodsNumber=@JobNumber)"
                + " and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate and bi.draft='0' order by bi.BillDate";
            return Query(DbName, sql, P("@KTypeID", All(KTypeID_)), P("@PTypeID", All(PTypeID_)), P("@JobNumber", JobNumber), P("@BeginDate", BeginDate), P("@EndDate", EndDate));
        }
        #endregion

        #region 序列号 (SerialNumber: one row per serial and bill line)
        /// <summary>序列号查询, as JSON</summary>
        public string GetSerial(string DbName, string STypeID_, string KtypeId, string Serial)
        {
            return JsonConvert.SerializeObject(Query(DbName, "select KTypeID as KTypeID_,PTypeID as PTypeID_,Serial from SerialNumber where InStock='1' and (@KTypeID='' or KTypeID=@KTypeID) and Serial like '%'+@Serial+'%'",
                P("@KTypeID", All(KtypeId)), P("@Serial", Serial)));
        }

        /// <summary>单据序列号, as JSON</summary>
        public string GetSerialBill(string DbName, string STypeID_, string BillNumberId, string BillTypeID, string IsBusiness, string PtypeId)
        {
            return JsonConvert.SerializeObject(Query(DbName, "select Serial from SerialNumber where BillNumberId=@BillNumberId and BillType=@BillType and (@PTypeID='' or PTypeID=@PTypeID)",
                P("@BillNumberId", BillNumberId), P("@BillType", BillTypeID), P("@PTypeID", All(PtypeId))));
        }

        /// <summary>序列号跟踪: the bills a serial went through, as JSON</summary>
        public string GetSerialTrackOnLine(string DbName, string STypeID_, string PTypeSerial)
        {
            string sql = "select bi.BillDate,n.BillName,b.FullName as BFullName,bi.KTypeID as KTypeId,k.FullName as SFullName,p.FullName as PFullName"
                + " from SerialNumber s join BillIndex bi on bi.BillNumberId=s.BillNumberId join PType p on p.TypeID=s.PTypeID left join Stock k on k.TypeID=bi.KTypeID"
                + " left join BType b on b.TypeID=bi.BTypeID left join BillName n on n.Billtype=bi.BillType where s.Serial=@Serial order by bi.BillDate";
            return JsonConvert.SerializeObject(Query(DbName, sql, P("@Serial", PTypeSerial)));
        }

        /// <summary>序列号库存, as JSON</summary>
        public string GetSerialStock(string DbName, string STypeID_, string KtypeId, string PtypeId)
        {
            string sql = "select s.Serial,p.UserCode as PUserCode,p.FullName as PFullName,case when s.InStock='1' then '在库' else '出库' end as State,k.FullName as SFullName,"
                + "b.FullName as BFullName,convert(varchar(100),bi.BillDate,120) as InKtypeTime,s.Comment,st.FullName as SSFullName from SerialNumber s join PType p on p.TypeID=s.PTypeID"
                + " left join Stock k on k.TypeID=s.KTypeID left join BillIndex bi on bi.BillNumberId=s.BillNumberId left join BType b on b.TypeID=bi.BTypeID left join SType st on st.TypeID=@STypeID"
                + " where s.InStock='1' and (@KTypeID='' or s.KTypeID=@KTypeID) and (@PTypeID='' or s.PTypeID=@PTypeID)";
            return JsonConvert.SerializeObject(Query(DbName, sql, P("@STypeID", STypeID_), P("@KTypeID", All(KtypeId)), P("@PTypeID", All(PtypeId))));
        }
        #endregion
            #region 销售统计
        /// <summary>
        /// Sales lines of a period grouped by the given columns, with quantity, average price, amount, gross profit
        /// (MTotal), gross margin % (MlRate) and bill count (Counts)
        /// </summary>
        DataTable SaleBy(string DbName, string select, string join, string group, int NotZero, string BeginDate, string EndDate, string KTypeID, string PTypeID, string ETypeID, string BTypeID, params SqlParameter[] more)
        {
            string sql = "select " + select + ",sum(sb.Qty) as Qty,case when sum(sb.Qty)=0 then 0 else sum(sb.Total)/sum(sb.Qty) end as Price,sum(sb.Total) as Total,"
                + "sum(sb.Total-sb.Qty*sb.CostPrice) as MTotal,case when sum(sb.Total)=0 then 0 else sum(sb.Total-sb.Qty*sb.CostPrice)*100/sum(sb.Total) end as MlRate,"
                + "count(distinct bi.BillNumberId) as Counts from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId " + join
                + " where bi.BillType in " + SaleBills + BillFilter + " group by " + group + (NotZero == 1 ? " having sum(sb.Qty)<>0" : "") + " order by " + group;
            SqlParameter[] ps = BillParams(BeginDate, EndDate, KTypeID, PTypeID, ETypeID, BTypeID);
            System.Array.Resize(ref ps, ps.Length + more.Length);
            more.CopyTo(ps, ps.Length - more.Length);
            return Query(DbName, sql, ps);
        }

        /// <summary>商品销售统计: per product (ClassLinear 1) or per product class under PTypeID_</summary>
        public DataTable GetPTypeSaleReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string PNum, string BNum, string DTypeID_, string ENum, string KNum, int NotZero, int ClassLinear)
        {
            return SaleBy(DbName, "p.TypeID as PTypeID_,p.ParID as ParID_,p.Sonnum,p.UserCode,p.FullName as PTypeName,p.Unit1 as Unit,p.UnitRate1 as sUnitQty,p.Standard as 商品规格,p.Type as 商品类型",
                ClassLinear == 1 ? "join PType p on p.TypeID=sb.PTypeID" : "join PType p on sb.PTypeID like p.TypeID+'%' and p.ParID=@ParID",
                "p.TypeID,p.ParID,p.Sonnum,p.UserCode,p.FullName,p.Unit1,p.UnitRate1,p.Standard,p.Type", NotZero, BeginDate, EndDate, KTypeID_,
                ClassLinear == 1 ? All(PTypeID_) : "", ETypeID, BTypeID_, P("@ParID", Root(PTypeID_)));
        }

        /// <summary>仓库销售统计</summary>
        public DataTable GetKTypeSaleReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string PNum, string BNum, string DTypeID_, string ENum, string KNum, int NotZero)
        {
            DataTable dt = SaleBy(DbName, "k.TypeID as KTypeID_,k.ParID as ParID_,k.Sonnum,k.UserCode as KTypeCode,k.FullName as KTypeName", "join Stock k on k.TypeID=bi.KTypeID",
                "k.TypeID,k.ParID,k.Sonnum,k.UserCode,k.FullName", NotZero, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_);
            dt.Columns["Qty"].ColumnName = "数量";
            dt.Columns["Price"].ColumnName = "售价";
            dt.Columns["Total"].ColumnName = "金额";
            dt.Columns["MTotal"].ColumnName = "毛利额";
            dt.Columns["MlRate"].ColumnName = "毛利";
            return dt;
        }

        /// <summary>客户销售统计, with the customer's receipts of the period (HK)</summary>
        public DataTable GetBTypeSaleReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string PNum, string KNum, string DTypeID_, string ENum, int NotZero, int ClassLinear)
        {
            return SaleBy(DbName, "b.TypeID as BTypeID_,b.ParID as ParID_,b.Sonnum,b.UserCode as BTypeCode,b.FullName as BTypeName,'' as Unit,"
                + "isnull((select sum(r.TotalMoney) from BillIndex r where r.BillType='4' and r.draft='0' and r.BTypeID like b.TypeID+'%' and r.BillDate>=@BeginDate and r.BillDate<=@EndDate),0) as HK",
                ClassLinear == 1 ? "join BType b on b.TypeID=bi.BTypeID" : "join BType b on bi.BTypeID like b.TypeID+'%' and b.ParID=@ParID",
                "b.TypeID,b.ParID,b.Sonnum,b.UserCode,b.FullName", NotZero, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID,
                ClassLinear == 1 ? All(BTypeID_) : "", P("@ParID", Root(BTypeID_)));
        }

        /// <summary>部门销售统计 (CStandard = gross margin %)</summary>
        public DataTable GetDTypeSaleReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, int j, string UserId, string PNum, string BNum, string DTypeID_, string ENum, int NotZero)
        {
            DataTable dt = SaleBy(DbName, "d.TypeID as DTypeID,d.ParID,d.Sonnum,d.UserCode as DTypeCode,d.FullName as DTypeName,'' as Unit,"
                + "isnull((select sum(r.TotalMoney) from BillIndex r where r.BillType='4' and r.draft='0' and r.DTypeID=d.TypeID and r.BillDate>=@BeginDate and r.BillDate<=@EndDate),0) as HK",
                "join Department d on d.TypeID=bi.DTypeID and (@DTypeID='' or d.TypeID like @DTypeID+'%')", "d.TypeID,d.ParID,d.Sonnum,d.UserCode,d.FullName", NotZero,
                BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, P("@DTypeID", All(DTypeID_)));
            dt.Columns["MlRate"].ColumnName = "CStandard";
            return dt;
        }

        /// <summary>职员销售统计</summary>
        public DataTable GetEmployeeSale(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string KNum, int j, string ENum, int NotZero, string DepartmentID_)
        {
            return SaleBy(DbName, "e.TypeID as ETypeID,e.ParID,e.Sonnum,e.UserCode as ETypeCode,e.FullName as ETypeName",
                "join Employee e on e.TypeID=bi.ETypeID and (@DTypeID='' or bi.DTypeID like @DTypeID+'%')", "e.TypeID,e.ParID,e.Sonnum,e.UserCode,e.FullName", NotZero,
                BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, P("@DTypeID", All(DepartmentID_)));
        }

        /// <summary>The sale lines of a period with their bill, customer, employee and store</summary>
        DataTable SaleLines(string DbName, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_)
        {
            string sql = "select bi.BillDate,bi.BillCode,n.BillName,b.TypeID as BTypeID_,b.UserCode as BuserCode,b.FullName as BTypeName,b.TelAndAddress as Area,"
                + "b.TypeID as BJSTypeID_,b.UserCode as BJSTypeCode,b.FullName as BJSTypeName,e.TypeID as EtypeID,e.UserCode as EUserCode,e.FullName as EFullname,"
                + "k.TypeID as STtypeId,k.UserCode as STUserCode,k.FullName as STFullName,p.TypeID as PTypeID_,p.UserCode as PTypeCode,p.UserCode as UserCode,p.FullName as PTypeName,"
                + "p.Standard as PStandard,p.Type as PType,p.Type,p.Unit1 as Unit,p.UnitRate1 as sUnitQty,'' as ColorID,'' as ColorName,'' as SizeID,'' as SizeName,"
                + "sb.Qty,sb.Price,sb.Total,sb.Total-sb.Qty*sb.CostPrice as MTotal,case when sb.Total=0 then 0 else (sb.Total-sb.Qty*sb.CostPrice)*100/sb.Total end as MlRate"
                + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId join PType p on p.TypeID=sb.PTypeID left join BType b on b.TypeID=bi.BTypeID"
                + " left join Employee e on e.TypeID=bi.ETypeID left join Stock k on k.TypeID=bi.KTypeID left join BillName n on n.Billtype=bi.BillType"
                + " where bi.BillType in " + SaleBills + BillFilter + " order by bi.BillDate desc,bi.BillNumberId desc";
            return Query(DbName, sql, BillParams(BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_));
        }

        /// <summary>销售明细 / 历销</summary>
        public DataTable GetSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            return SaleLines(DbName, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_);
        }

        /// <summary>服装商品销售数据</summary>
        public DataTable GetFZSaleDetailReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            DataTable dt = SaleLines(DbName, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_);
            dt.Columns["PTypeCode"].ColumnName = "PtypeCode";
            dt.Columns["PTypeID_"].ColumnName = "PtypeID_";
            dt.Columns["EFullname"].ColumnName = "EfullName";
            return dt;
        }

        /// <summary>服装历销</summary>
        public DataTable GetFZSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            return SaleLines(DbName, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_);
        }

        /// <summary>
        /// 销售订单商品汇总 (OrderIndex/salebill): ordered quantity and amount, quantity already delivered on sale bills
        /// (OrderToQty), completion % and stock, as JSON; the order dates are BeginDate..EndDate, the delivery dates JHBeginDate..JHEndDate
        /// </summary>
        public string GetSaleOrderPTypeSumReport(string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string STypeID_, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZero, int j)
        {
            return JsonConvert.SerializeObject(SaleOrder(DbName, "", BeginDate, EndDate, JHBeginDate, JHEndDate, KTypeID_, BTypeID_, ETypeID_, PTypeID_, NotZero));
        }

        /// <summary>销售订单商品汇总明细: the same per order bill, as JSON</summary>
        public string GetSaleOrderPTypeDetailReport(string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string STypeID_, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZero, int j)
        {
            return JsonConvert.SerializeObject(SaleOrder(DbName, "o.BillNumberId,o.BillCode,o.BillDate,", BeginDate, EndDate, JHBeginDate, JHEndDate, KTypeID_, BTypeID_, ETypeID_, PTypeID_, NotZero));
        }

        DataTable SaleOrder(string DbName, string bill, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int NotZero)
        {
            string sql = "select " + bill + "p.TypeID as PTypeID,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Sonnum,p.Unit1 as Unit,'' as ColorID,'' as ColorName,'' as SizeID,'' as SizeName,"
                + "sum(sb.Qty) as OrderQty,sum(sb.Total) as OrderTotal,sum(sb.ToQty) as OrderToQty,case when sum(sb.Qty)=0 then 0 else sum(sb.ToQty)*100/sum(sb.Qty) end as CompleteRate,"
                + "(select isnull(sum(g.Qty),0) from GoodsStocks g where g.PTypeID=p.TypeID) as StockQty,(select isnull(sum(g.Total),0) from GoodsStocks g where g.PTypeID=p.TypeID) as StockTotal"
                + " from OrderIndex o join salebill sb on sb.BillNumberId=o.BillNumberId join PType p on p.TypeID=sb.PTypeID"
                + " where o.BillDate>=@BeginDate and o.BillDate<=@EndDate and (@JHBeginDate='' or o.ToDate>=@JHBeginDate) and (@JHEndDate='' or o.ToDate<=@JHEndDate)"
                + " and (@KTypeID='' or o.KTypeID like @KTypeID+'%') and (@BTypeID='' or o.BTypeID like @BTypeID+'%') and (@ETypeID='' or o.ETypeID like @ETypeID+'%') and (@PTypeID='' or sb.PTypeID like @PTypeID+'%')"
                + " group by " + bill + "p.TypeID,p.UserCode,p.FullName,p.Sonnum,p.Unit1" + (NotZero == 1 ? " having sum(sb.Qty)<>0" : "") + " order by " + bill + "p.TypeID";
            return Query(DbName, sql, P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@JHBeginDate", JHBeginDate), P("@JHEndDate", JHEndDate),
                P("@KTypeID", All(KTypeID_)), P("@BTypeID", All(BTypeID_)), P("@ETypeID", All(ETypeID_)), P("@PTypeID", All(PTypeID_)));
        }
        #endregion
            #region 应收应付 现金银行 费用
        /// <summary>
        /// Customers with their receivable and payable balances and the receipts (YRTotal) and payments (YPTotal) of this month:
        /// every customer under BTypeID_ (linear), or the children of BTypeID_ with their subtree's sums; BTypeID_ "0" or "" is the root
        /// </summary>
        DataTable BTypeAPTotal(string DbName, string BTypeID_, bool linear)
        {
            string month = " and r.draft='0' and year(r.BillDate)=year(getdate()) and month(r.BillDate)=month(getdate())";
            string sql = "select b.TypeID as BTypeID_,b.FullName as BTypeName,b.FullName as FullName,b.ParID as ParID_,b.ParID,b.Sonnum,isnull(sum(a.ARTotal),0) as ARTotal,isnull(sum(a.APTotal),0) as APTotal,"
                + "isnull((select sum(r.TotalMoney) from BillIndex r where r.BillType='66' and r.BTypeID like b.TypeID+'%'" + month + "),0) as YPTotal,"
                + "isnull((select sum(r.TotalMoney) from BillIndex r where r.BillType='4' and r.BTypeID like b.TypeID+'%'" + month + "),0) as YRTotal"
                + " from BType b left join " + ArApTotal + " a on a.BTypeID like b.TypeID+'%' where b.deleted!='1' and b.TypeID<>'00000' and "
                + (linear ? "b.Sonnum=0 and b.TypeID like @BTypeID+'%'" : "b.ParID=@BTypeID")
                + " group by b.TypeID,b.FullName,b.ParID,b.Sonnum order by b.TypeID";
            return Query(DbName, sql, P("@BTypeID", linear ? All(BTypeID_) : Root(BTypeID_)));
        }

        /// <summary>应收应付</summary>
        public DataTable GetBTypeAPTotalReport(string DbName, string STypeID_, string BTypeID_, int j, string CountNub, string UserId, string BNum)
        {
            return BTypeAPTotal(DbName, BTypeID_, false);
        }

        /// <summary>应收应付线性表, as JSON</summary>
        public string GetBTypeAPTotalLinerReport(string DbName, string STypeID_, string BTypeID_, int j, string UserId, string Linear)
        {
            return JsonConvert.SerializeObject(BTypeAPTotal(DbName, BTypeID_, true));
        }

        /// <summary>The bills of a customer or supplier in a period: the amount added to what is owed (Addtotal) and what was paid (Rectotal)</summary>
        DataTable BTypeBills(string DbName, string BeginDate, string EndDate, string BTypeID_, string add, string paid)
        {
            string sql = "select cast(bi.BillNumberId as varchar(50)) as BillNumberId,cast(bi.BillNumberId as decimal(18,0)) as BillId,bi.BillDate,convert(varchar(10),bi.BillDate,120) as AuditDate,b.UserCode,b.FullName as FullName,bi.BillCode,"
                + "cast(bi.BillType as varchar(50)) as BillType,n.BillName,bi.Comment,bi.BTypeID as BtypeId,"
                + "cast(case when bi.BillType in " + add + " then bi.TotalMoney else 0 end as decimal(18,4)) as Addtotal,cast(case when bi.BillType in " + paid + " then bi.TotalMoney else 0 end as decimal(18,4)) as Rectotal"
                + " from BillIndex bi join BType b on b.TypeID=bi.BTypeID left join BillName n on n.Billtype=bi.BillType"
                + " where bi.draft='0' and bi.BTypeID=@BTypeID and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate and bi.BillType in (" + add.Trim('(', ')') + "," + paid.Trim('(', ')') + ")"
                + " order by bi.BillDate,bi.BillNumberId";
            return Query(DbName, sql, P("@BTypeID", All(BTypeID_)), P("@BeginDate", BeginDate), P("@EndDate", EndDate));
        }

        /// <summary>The customer's balance before BeginDate: what sale bills added less what receipts paid</summary>
        DataTable OpeningBalance(string DbName, string BeginDate, string BTypeID_, string add, string paid)
        {
            return Query(DbName, "select isnull(sum(case when BillType in " + add + " then TotalMoney else -TotalMoney end),0) as Balance from BillIndex"
                + " where draft='0' and BTypeID=@BTypeID and BillDate<@BeginDate and BillType in (" + add.Trim('(', ')') + "," + paid.Trim('(', ')') + ")",
                P("@BTypeID", All(BTypeID_)), P("@BeginDate", BeginDate));
        }

        /// <summary>应收明细: sale bills add to the receivable, receipts take from it</summary>
        public DataTable GetReceivableList(string DbName, string STypeID_, string BeginDate, string EndDate, string BTypeID_)
        {
            DataTable dt = BTypeBills(DbName, BeginDate, EndDate, BTypeID_, SaleBills, "('4')");
            dt.Columns["Addtotal"].ColumnName = "C_Number";
            dt.Columns["Rectotal"].ColumnName = "LimitMoney";
            dt.Columns.Add("TaxPrice", typeof(decimal));
            dt.Columns.Add("order10", typeof(decimal));
            dt.Columns.Add("order8", typeof(string));
            dt.Columns.Add("order7", typeof(string));
            dt.Columns.Add("order6", typeof(string));
            dt.Columns.Add("order4", typeof(string));
            decimal balance = 0;
            foreach (DataRow r in dt.Rows)
            {
                balance += Convert.ToDecimal(r["C_Number"]) - Convert.ToDecimal(r["LimitMoney"]);
                r["TaxPrice"] = r["C_Number"];
                r["order10"] = balance;
                r["order7"] = "0";
                r["order6"] = r["FullName"];
            }
            return dt;
        }

        /// <summary>应付明细: purchase bills add to the payable, payments take from it; BillName holds the bill type</summary>
        public DataTable GetPayableList(string DbName, string STypeID_, string BeginDate, string EndDate, string BTypeID_)
        {
            DataTable dt = BTypeBills(DbName, BeginDate, EndDate, BTypeID_, BuyBills, "('66')");
            dt.Columns.Remove("BillName");
            dt.Columns["BillType"].ColumnName = "BillName";
            dt.Columns.Add("Naddtotal", typeof(decimal));
            dt.Columns.Add("Nrectotal", typeof(decimal));
            dt.Columns.Add("Nystotal", typeof(decimal));
            dt.Columns.Add("BeforeData", typeof(decimal));
            decimal before = Convert.ToDecimal(OpeningBalance(DbName, BeginDate, BTypeID_, BuyBills, "('66')").Rows[0][0]), balance = before;
            foreach (DataRow r in dt.Rows)
            {
                balance += Convert.ToDecimal(r["Addtotal"]) - Convert.ToDecimal(r["Rectotal"]);
                r["Naddtotal"] = r["Addtotal"];
                r["Nrectotal"] = r["Rectotal"];
                r["Nystotal"] = balance;
                r["BeforeData"] = before;
            }
            return dt;
        }

        /// <summary>服装应收明细: the bills with their amounts aged 0-30 and 31-60 days; dt2 gets the bill count (CNT) and TOPNUMBER 0</summary>
        public DataTable GetReceivableListfz(string DbName, string STypeID_, string BeginDate, string EndDate, string BTypeID_, ref DataTable dt2)
        {
            dt2 = Query(DbName, "select count(*) as CNT,0 as TOPNUMBER from BillIndex where draft='0' and BTypeID=@BTypeID and BillDate>=@BeginDate and BillDate<=@EndDate and BillType in " + SaleBills,
                P("@BTypeID", All(BTypeID_)), P("@BeginDate", BeginDate), P("@EndDate", EndDate));
            string sql = "select bi.BillNumberId as ID,bi.BillDate as Date,bi.BillCode as BillNo,bi.Comment,n.BillName as Summary,bi.BillType as OTypeID,bi.BillType,"
                + "case when datediff(day,bi.BillDate,getdate())<=30 then bi.TotalMoney else 0 end as [0-30天],"
                + "case when datediff(day,bi.BillDate,getdate()) between 31 and 60 then bi.TotalMoney else 0 end as [31-60天]"
                + " from BillIndex bi left join BillName n on n.Billtype=bi.BillType where bi.draft='0' and bi.BTypeID=@BTypeID and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate"
                + " and bi.BillType in " + SaleBills + " order by bi.BillDate";
            return Query(DbName, sql, P("@BTypeID", All(BTypeID_)), P("@BeginDate", BeginDate), P("@EndDate", EndDate));
        }

        /// <summary>服装应付明细: purchase bills (Payable) and payments (Reality); tableResult1 gets the opening balance</summary>
        public DataTable GetPayableListfz(string DbName, string STypeID_, string BeginDate, string EndDate, string BTypeID_, ref DataTable tableResult1)
        {
            tableResult1 = OpeningBalance(DbName, BeginDate, BTypeID_, BuyBills, "('66')");
            DataTable dt = BTypeBills(DbName, BeginDate, EndDate, BTypeID_, BuyBills, "('66')");
            dt.Columns["Addtotal"].ColumnName = "Payable";
            dt.Columns["Rectotal"].ColumnName = "Reality";
            return dt;
        }

        /// <summary>现金银行余额: the accounts under ATypeID_ with their balances</summary>
        public DataTable GetATypeTotalReport(string DbName, string SortID, string STypeID_, string ATypeID_, string ANum, string UserID, int HasDraft)
        {
            string sql = "select a.TypeID as ATypeID_,a.FullName as ATypeName,a.ParID as ParID_,a.Sonnum as sonnum,isnull(sum(t.Total),0) as Total"
                + " from AType a left join AType_Total t on t.ATypeID like a.TypeID+'%' where a.deleted!='1' and a.ParID=@ATypeID"
                + " group by a.TypeID,a.FullName,a.ParID,a.Sonnum order by a.TypeID";
            return Query(DbName, sql, P("@ATypeID", Root(ATypeID_)));
        }

        /// <summary>银行帐户明细帐: receipts (OutBalance, the report's increase) and payments (InBalance, its decrease) through the account; Bal gets the balance before BeginDate</summary>
        public DataTable GetATypeTotalDetailList(string DbName, string BeginDate, string EndDate, string STypeID_, string ATypeID_, string UserID, ref DataTable Bal, int HasDraft)
        {
            string draft = HasDraft == 1 ? "" : " and bi.draft='0'";
            Bal = Query(DbName, "select isnull(sum(case when bi.BillType='66' then -bi.TotalMoney else bi.TotalMoney end),0) as Total from BillIndex bi where bi.ATypeID=@ATypeID and bi.BillType in ('4','66') and bi.BillDate<@BeginDate" + draft,
                P("@ATypeID", All(ATypeID_)), P("@BeginDate", BeginDate));
            string sql = "select bi.BillNumberId as BillNumberID,bi.BillType as BillTypeID,bi.BillType,bi.BillDate,bi.ATypeID,a.FullName as AfullName,bi.ETypeID,e.FullName as ETypeName,"
                + "bi.TotalMoney as Total,bi.BillCode as BillID,bi.Comment,bi.BTypeID as Btypeid,b.FullName as Btypename,"
                + "case when bi.BillType='4' then bi.TotalMoney else 0 end as OutBalance,case when bi.BillType='66' then bi.TotalMoney else 0 end as InBalance"
                + " from BillIndex bi left join AType a on a.TypeID=bi.ATypeID left join Employee e on e.TypeID=bi.ETypeID left join BType b on b.TypeID=bi.BTypeID"
                + " where bi.ATypeID=@ATypeID and bi.BillType in ('4','66') and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate" + draft + " order by bi.BillDate,bi.BillNumberId";
            return Query(DbName, sql, P("@ATypeID", All(ATypeID_)), P("@BeginDate", BeginDate), P("@EndDate", EndDate));
        }

        /// <summary>费用: the expense bills of a period summed per expense account</summary>
        public DataSet GetCostReport(string DbName, string STypeid, string StartTime, string EndTime, string Etypeid_, string ATypeID_, string loginid, int NotZero, int HasDraft)
        {
            string sql = "select a.TypeID as ATypeID_,a.UserCode,a.FullName as ATypeName,a.ParID as ParID_,a.Sonnum,isnull(sum(bi.TotalMoney),0) as Total"
                + " from AType a left join BillIndex bi on bi.ATypeID like a.TypeID+'%' and bi.BillType='36' and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate"
                + (HasDraft == 1 ? "" : " and bi.draft='0'") + " and (@ETypeID='' or bi.ETypeID like @ETypeID+'%')"
                + " where a.deleted!='1' and a.ParID=@ATypeID group by a.TypeID,a.UserCode,a.FullName,a.ParID,a.Sonnum" + (NotZero == 1 ? " having sum(bi.TotalMoney)<>0" : "") + " order by a.TypeID";
            return QuerySet(DbName, sql, P("@BeginDate", StartTime), P("@EndDate", EndTime), P("@ETypeID", All(Etypeid_)), P("@ATypeID", Root(ATypeID_)));
        }
        #endregion

        #region 今日 排行
        /// <summary>The products (Cmode 0) or customers (Cmode 1) sold in a period, largest amount first; mAX is the largest amount</summary>
        DataSet SaleTop(string DbName, string Cmode, string Operatorid, string BeginDate, string EndDate)
        {
            string key = Cmode == "1" ? "b.TypeID,b.FullName" : "p.TypeID,p.FullName";
            string sql = "select " + key.Replace(".TypeID", ".TypeID as PtypeId_").Replace(".FullName", ".FullName as FullName") + ",sum(sb.Total) as Total,sum(sb.Qty) as Qty,max(sum(sb.Total)) over() as mAX"
                + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId join PType p on p.TypeID=sb.PTypeID join BType b on b.TypeID=bi.BTypeID"
                + " where bi.BillType in " + SaleBills + " and bi.draft='0' and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate and (@ETypeID='' or bi.ETypeID=@ETypeID)"
                + " group by " + key + " order by sum(sb.Total) desc";
            return QuerySet(DbName, sql, P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@ETypeID", All(Operatorid)));
        }

        /// <summary>销售排行榜今日</summary>
        public DataSet GetTodaySaleInfo(string DbName, string stypeid, string Cmode, string Operatorid)
        {
            return SaleTop(DbName, Cmode, Operatorid, System.DateTime.Today.ToString("yyyy-MM-dd"), System.DateTime.Today.ToString("yyyy-MM-dd 23:59:59"));
        }

        /// <summary>销售排行榜本月</summary>
        public DataSet GetMonthSaleInfo(string DbName, string stypeid, string Cmode, string Operatorid)
        {
            return SaleTop(DbName, Cmode, Operatorid, System.DateTime.Today.ToString("yyyy-MM-01"), System.DateTime.Today.ToString("yyyy-MM-dd 23:59:59"));
        }

        /// <summary>今日经营: sales, purchases and their returns, payments, expenses and receipts of a period, one row</summary>
        public DataTable TodayDataa(string DbName, string stypeid, string StartTime, string EndTime)
        {
            string lines = "(select isnull(sum(sb.{0}),0) from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId where bi.BillType='{1}' and bi.draft='0' and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate)";
            string bills = "(select isnull(sum(bi.TotalMoney),0) from BillIndex bi where bi.BillType='{0}' and bi.draft='0' and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate)";
            string sql = "select " + string.Format(lines, "Total", "11") + " as SaleTotal," + string.Format(lines, "Qty", "11") + " as SaleQty,"
                + string.Format(lines, "Qty", "34") + " as BuyQty," + string.Format(lines, "Total", "34") + " as BuyTotal,"
                + string.Format(lines, "Qty", "45") + " as SaleBackQty," + string.Format(lines, "Total", "45") + " as SaleBackTotal,"
                + string.Format(lines, "Qty", "6") + " as BuyBackQty," + string.Format(lines, "Total", "6") + " as BuyBackTotal,"
                + string.Format(bills, "66") + " as Paymoney," + string.Format(bills, "36") + " as FeiyongTotal," + string.Format(bills, "4") + " as CollectTotal";
            return Query(DbName, sql, P("@BeginDate", StartTime), P("@EndDate", EndTime));
        }

        /// <summary>当日客户销售: the day's sales per customer (dt_all, columns by position), returns their sums</summary>
        public DataTable GetDaySaleBTypeList(string LoginID, string DbName, string STypeID_, string KTypeID_, string BillDate, string CountNub, out DataTable dt_all)
        {
            string sql = "select b.TypeID as BTypeID,b.UserCode as BTypeCode,b.FullName as BTypeName" + DaySale + " join BType b on b.TypeID=bi.BTypeID where " + DayWhere
                + " group by b.TypeID,b.UserCode,b.FullName order by sum(case when bi.BillType='11' then sb.Total else 0 end) desc";
            dt_all = Query(DbName, sql, P("@BillDate", BillDate), P("@KTypeID", All(KTypeID_)));
            return Query(DbName, "select sum(SaleTotal) as SumSaleTotal,sum(BackTotal) as SumBackTotal,sum(ChangeTotal) as SumChangeTotal,sum(PreferenceTotal) as SumPreferenceTotal,"
                + "sum(CollectionTotal) as SumCollectionTotal,sum(PayTotal) as SumPayTotal,sum(YATotal) as SumYATotal,sum(YRTotal) as SumYRTotal,sum(ARTotal) as SumARTotal,"
                + "sum(CostTotal) as SumCostTotal,sum(CashTotal) as SumCashTotal from (select bi.BTypeID" + DaySale + " where " + DayWhere + " group by bi.BTypeID) x", P("@BillDate", BillDate), P("@KTypeID", All(KTypeID_)));
        }

        /// <summary>The day's sale figures of a group of sale lines (sales, returns, exchanges, discounts, amount due, received, cost, cash)</summary>
        const string DaySale = ",sum(case when bi.BillType='11' then sb.Total else 0 end) as SaleTotal,sum(case when bi.BillType='45' then sb.Total else 0 end) as BackTotal,"
            + "sum(case when bi.BillType not in ('11','45') then sb.Total else 0 end) as ChangeTotal,sum(sb.Qty*sb.Price-sb.Total) as PreferenceTotal,sum(sb.Total) as CollectionTotal,"
            + "sum(sb.Total*bi.PayMoney/nullif(bi.TotalMoney,0)) as PayTotal,sum(sb.Qty*sb.Price-sb.Total) as YATotal,sum(sb.Total) as YRTotal,"
            + "sum(sb.Total*bi.PayMoney/nullif(bi.TotalMoney,0)) as ARTotal,sum(sb.Qty*sb.CostPrice) as CostTotal,sum(sb.Total*bi.PayMoney/nullif(bi.TotalMoney,0)) as CashTotal"
            + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId";
        const string DayWhere = "bi.BillType in ('11','45','12') and bi.draft='0' and convert(varchar(10),bi.BillDate,120)=@BillDate and (@KTypeID='' or bi.KTypeID=@KTypeID)";

        /// <summary>当日商品销售: the day's sales per product, largest amount (DataType 1: quantity) first</summary>
        public DataTable GetDaySalePtypeList(string DbName, string STypeID_, string KTypeID_, string BillDate, string DataType, string LoginID)
        {
            return Query(DbName, "select p.TypeID as PTypeID,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Standard,p.Type,p.Area,isnull(sum(sb.Qty),0) as BaseQty,p.UnitRate1 as sUnitQty,"
                + "case when sum(sb.Qty)=0 then 0 else sum(sb.Total)/sum(sb.Qty) end as BasePrice,isnull(sum(sb.Total),0) as Total"
                + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId join PType p on p.TypeID=sb.PTypeID where " + DayWhere
                + " group by p.TypeID,p.UserCode,p.FullName,p.Standard,p.Type,p.Area,p.UnitRate1 order by " + (DataType == "1" ? "sum(sb.Qty)" : "sum(sb.Total)") + " desc",
                P("@BillDate", BillDate), P("@KTypeID", All(KTypeID_)));
        }

        /// <summary>当日业务员销售</summary>
        public DataTable GetDaySaleUserData(string DbName, string STypeID_, string KTypeID_, string BillDate, string LoginID)
        {
            return Query(DbName, "select e.TypeID as ETypeID,e.FullName as ETypeName" + DaySale + " join Employee e on e.TypeID=bi.ETypeID where " + DayWhere + " group by e.TypeID,e.FullName",
                P("@BillDate", BillDate), P("@KTypeID", All(KTypeID_)));
        }

        /// <summary>老板一张表: the accounts (AType) with the amounts of the store's posted bills of the period booked to them (payments less)</summary>
        public DataTable GetBossReportList(string DbName, string LoginID, string STypeID_, string BeginDate, string EndDate, string UserID)
        {
            return Query(DbName, "select a.TypeID as ATypeID,a.FullName,a.ParID,a.Sonnum as SonNum,isnull(sum(case when bi.BillType='66' then -bi.TotalMoney else bi.TotalMoney end),0) as Total from AType a"
                + " left join BillIndex bi on bi.ATypeID like a.TypeID+'%' and bi.draft='0' and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate and (@STypeID='' or bi.STypeID=@STypeID)"
                + " where a.deleted!='1' and a.TypeID<>'00000' group by a.TypeID,a.FullName,a.ParID,a.Sonnum order by a.TypeID", P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@STypeID", All(STypeID_)));
        }

        /// <summary>价格跟踪: the last prices a customer got for a product (Price)</summary>
        public DataTable GetPriceTrackOnLine(string DbName, string PTypeID, string BTypeID, string STypeID)
        {
            return Query(DbName, "select BTypeID as BTypeID_,PTypeID as PTypeID_,'1' as UnitID_,'0' as BuyPrice,SalePrice,'1' as BuyDiscount,Discount as SaleDiscount,'' as BuyDate,'' as SaleDate"
                + " from Price where PTypeID=@PTypeID and (@BTypeID='' or BTypeID=@BTypeID)", P("@PTypeID", All(PTypeID)), P("@BTypeID", All(BTypeID)));
        }
        #endregion
            #region 经营历程 草稿 采购
        /// <summary>
        /// 经营历程 (IsBusiness 1, posted bills) or 业务草稿 (drafts): the bills matching the filters, under the column names
        /// the report reads; 标准 holds the bill type
        /// </summary>
        public DataTable GetBusinessInReport(string DbName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_, string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string UserID, string PTypeID_, string DispatchState)
        {
            string sql = "select bi.BillNumberId as ID,bi.BillCode as 单据号,bi.BillType as 标准,bi.BillType,bi.BillType as 单据类型,n.BillName as 单据类型名称,bi.BillDate as 日期,"
                + "bi.ToDate as 结束日期,bi.TotalMoney as 金额,bi.PayMoney as 支付金额,bi.PayMoney as 结算金额,bi.Comment as 备注,bi.Summary as 摘要,e.FullName as 业务员,bi.DTypeID as 部门编号,"
                + "bi.BTypeID as 往来单位ID,b.UserCode as 往来单位编号,b.FullName as 地点名称,b.FullName as 接收方,b.TelAndAddress as 地址,b.Tel1 as 联系电话,'' as 经度,'' as 纬度,"
                + "k.FullName as 调出处,bi.KTypeID as 配送处,k.FullName as 配送处名称,k.UserCode as 配送code,'' as 配送方code,'' as 配送方类型,bi.IfAudit as 是否审核,bi.IfAudit as 审批状态,"
                + "case when bi.ToDate<getdate() then '1' else '0' end as 是否超期,'' as 科目ID,'' as 科目名称,'' as 是否实结,'' as 最大金额"
                + " from BillIndex bi left join BType b on b.TypeID=bi.BTypeID left join Employee e on e.TypeID=bi.ETypeID left join Stock k on k.TypeID=bi.KTypeID left join BillName n on n.Billtype=bi.BillType"
                + " where bi.draft=@Draft and (@BTypeID='' or bi.BTypeID like @BTypeID+'%') and (@ETypeID='' or bi.ETypeID like @ETypeID+'%') and (@ETypeID2='' or bi.checke=@ETypeID2)"
                + " and (@KTypeID='' or bi.KTypeID like @KTypeID+'%') and (@DTypeID='' or bi.DTypeID like @DTypeID+'%') and (@BillCode='' or bi.BillCode like '%'+@BillCode+'%')"
                + " and (@BillType='' or bi.BillType=@BillType) and (@Comment='' or bi.Comment like '%'+@Comment+'%') and bi.BillDate>=@BeginDate and bi.BillDate<=@EndDate"
                + " and (@JHBeginDate='' or bi.ToDate>=@JHBeginDate) and (@JHEndDate='' or bi.ToDate<=@JHEndDate) and (@ZT='' or bi.IfAudit=@ZT)"
                + " and (@PTypeID='' or exists(select 1 from salebill sb where sb.BillNumberId=bi.BillNumberId and sb.PTypeID like @PTypeID+'%')) order by bi.BillDate desc,bi.BillNumberId desc";
            return Query(DbName, sql, P("@Draft", IsBusiness == "1" ? "0" : "1"), P("@BTypeID", All(BTypeID_)), P("@ETypeID", All(ETypeID_)), P("@ETypeID2", ETypeID2_), P("@KTypeID", All(KTypeID_)),
                P("@DTypeID", All(DTypeID_)), P("@BillCode", BillCode), P("@BillType", BillType), P("@Comment", Comment), P("@BeginDate", BeginDate), P("@EndDate", EndDate),
                P("@JHBeginDate", JHBeginDate), P("@JHEndDate", JHEndDate), P("@ZT", ZT), P("@PTypeID", All(PTypeID_)));
        }

        /// <summary>经营历程 经销商版</summary>
        public DataTable GetDealersBusinessInReport(string DbName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_, string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string UserID, string PTypeID_)
        {
            return GetBusinessInReport(DbName, SortID, STypeID_, IsBusiness, BTypeID_, ETypeID_, ETypeID2_, KTypeID_, DTypeID_, BillCode, BillType, Comment, BeginDate, EndDate, JHBeginDate, JHEndDate, ZT, DJTQ, UserID, PTypeID_, "");
        }

        /// <summary>经营历程 单据表头</summary>
        public DataTable GetBusinessBillReport(string DbName, string SortID, string IsBusiness, string BillType, string BillNumberID)
        {
            string sql = "select bi.BillNumberId as BillId,bi.BillCode,bi.BillDate,bi.BillType,bi.ToDate,bi.BTypeID as BTypeID_,b.FullName as BTypeName,bi.ETypeID as ETypeID_,e.FullName as ETypeName,"
                + "bi.KTypeID as KTypeID_,k.FullName as KTypeName,bi.DTypeID as DTypeID_,d.FullName as DTypeName,bi.ATypeID as AtypeID,a.FullName as AtypeName,a.UserCode as AtypeUserCode,"
                + "bi.PayMoney as AtypeTotal,bi.ATypeID as AUID2_,bi.TotalMoney as BillTotal,bi.PayMoney,bi.TotalMoney-bi.PayMoney as ReTotal,0 as FreeTotal,bi.Comment as Commnet,bi.Summary as Explain,"
                + "c.FullName as CheckName,bi.checke as CheckID,(select isnull(sum(sb.Qty),0) from salebill sb where sb.BillNumberId=bi.BillNumberId) as SumQty,"
                + "(select isnull(sum(sb.Total),0) from salebill sb where sb.BillNumberId=bi.BillNumberId) as SumTotal,'' as VipTypeId,'' as VipTypeName"
                + " from BillIndex bi left join BType b on b.TypeID=bi.BTypeID left join Employee e on e.TypeID=bi.ETypeID left join Stock k on k.TypeID=bi.KTypeID"
                + " left join Department d on d.TypeID=bi.DTypeID left join AType a on a.TypeID=bi.ATypeID left join Employee c on c.TypeID=bi.checke"
                + " where bi.BillNumberId=@BillNumberId and (@BillType='' or bi.BillType=@BillType) and bi.draft=@Draft";
            return Query(DbName, sql, P("@BillNumberId", BillNumberID), P("@BillType", BillType), P("@Draft", IsBusiness == "1" ? "0" : "1"));
        }

        /// <summary>经营历程 单据表身</summary>
        public DataTable GetBusinessBillListReport(string DbName, string SortID, string UsedType, string IsBusiness, string BillType, string BillNumberID)
        {
            string sql = "select sb.BillNumberId,sb.PTypeID as PTypeID_,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Standard,p.Type,p.Unit1 as Unit,sb.Qty,sb.Price,sb.Total,"
                + "sb.GoodsNumber,sb.ProduceDate,sb.ValidDate,sb.Comment from salebill sb join BillIndex bi on bi.BillNumberId=sb.BillNumberId join PType p on p.TypeID=sb.PTypeID"
                + " where sb.BillNumberId=@BillNumberId and (@BillType='' or bi.BillType=@BillType)";
            return Query(DbName, sql, P("@BillNumberId", BillNumberID), P("@BillType", BillType));
        }

        /// <summary>经营历程单据附件 (BillImage)</summary>
        public DataSet GetBillLookFujin(string DbName, string BillNumberID)
        {
            return QuerySet(DbName, "select * from BillImage where BillNumberId=@BillNumberId", P("@BillNumberId", BillNumberID));
        }

        /// <summary>Purchase lines of a period grouped by the given columns</summary>
        DataSet BuyBy(string DbName, string select, string join, string group, int NotZero, string BeginDate, string EndDate, string KTypeID, string PTypeID, string ETypeID, string BTypeID)
        {
            string sql = "select " + select + ",sum(sb.Qty) as Qty,case when sum(sb.Qty)=0 then 0 else sum(sb.Total)/sum(sb.Qty) end as Price,sum(sb.Total) as Total,count(distinct bi.BillNumberId) as Counts"
                + " from BillIndex bi join salebill sb on sb.BillNumberId=bi.BillNumberId " + join + " where bi.BillType in " + BuyBills + BillFilter
                + " group by " + group + (NotZero == 1 ? " having sum(sb.Qty)<>0" : "") + " order by " + group;
            return QuerySet(DbName, sql, BillParams(BeginDate, EndDate, KTypeID, PTypeID, ETypeID, BTypeID));
        }

        /// <summary>商品采购统计</summary>
        public DataSet GetProcurementGoodsStat(string DbName, string StartDate, string EndDate, string PTypeId, string BTypeId, string ETypeId, string KTypeId, string SortID, string STypeID_, int j, string UserId, int NotZero)
        {
            return BuyBy(DbName, "p.TypeID as PTypeID_,p.ParID as ParID_,p.Sonnum,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Standard,p.Type,p.Unit1 as Unit", "join PType p on p.TypeID=sb.PTypeID",
                "p.TypeID,p.ParID,p.Sonnum,p.UserCode,p.FullName,p.Standard,p.Type,p.Unit1", NotZero, StartDate, EndDate, KTypeId, PTypeId, ETypeId, BTypeId);
        }

        /// <summary>供应商采购统计</summary>
        public DataSet GetProcurementSupplierStat(string DbName, string SortID, string StartDate, string EndDate, string KTypeId, string PTypeId, string ETypeId, string BTypeId, string DTypeId, int j, string UserId, int NotZero)
        {
            return BuyBy(DbName, "b.TypeID as BTypeID_,b.ParID as ParID_,b.Sonnum,b.UserCode as BTypeCode,b.FullName as BTypeName", "join BType b on b.TypeID=bi.BTypeID",
                "b.TypeID,b.ParID,b.Sonnum,b.UserCode,b.FullName", NotZero, StartDate, EndDate, KTypeId, PTypeId, ETypeId, BTypeId);
        }

        /// <summary>采购明细</summary>
        public DataSet GetProcurementDetailStat(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string UserId, int NotZero, string DTypeID)
        {
            return BuyBy(DbName, "bi.BillNumberId,bi.BillCode,bi.BillDate,b.FullName as BTypeName,k.FullName as KTypeName,p.TypeID as PTypeID_,p.UserCode as PTypeCode,p.FullName as PTypeName,p.Unit1 as Unit",
                "join PType p on p.TypeID=sb.PTypeID left join BType b on b.TypeID=bi.BTypeID left join Stock k on k.TypeID=bi.KTypeID",
                "bi.BillNumberId,bi.BillCode,bi.BillDate,b.FullName,k.FullName,p.TypeID,p.UserCode,p.FullName,p.Unit1", NotZero, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_);
        }
        #endregion

        #region 服装要货单 (Dlyndx/BakDly, Vchtype)
        /// <summary>
        /// 服装门店要货单: the requisition bills (VchType 701) from store KtypeID_ to KtypeID2_ with their entry and audit staff;
        /// State 1 lists the posted bills, otherwise the drafts
        /// </summary>
        public DataTable GetFZFZGetBillCourse(string DbName, string BeginDate, string EndDate, string State, string EtypeID_, string BillCode, string KtypeID_, string KtypeID2_, string PtypeID_, string SaveBeginDate, string SaveEnddate, string LoginID, string StypeID_)
        {
            string sql = "select d.Vchcode as BillNumberId,d.Number as BillCode,d.Date as BillDate,d.VchType as BillType,d.VchType as BillTypeID,v.Name as BillTypeName,d.Comment as COMMENT,d.Summary,"
                + "d.KtypeID,k.FullName as KFullname,d.KtypeID2,k2.FullName as KFullname2,d.STypeID,s.FullName as STypeName,d.InputNo as InputNO,e.FullName as InputName,"
                + "d.InputNo1 as InputNO1,e1.FullName as InputName1,d.InputNo2 as InputNO2,e2.FullName as InputName2,d.InputNo3 as InputNO3,e3.FullName as InputName3,d.InputNo4 as InputNO4,e4.FullName as InputName4,"
                + "(select isnull(sum(l.Qty),0) from BakDly l where l.Vchcode=d.Vchcode) as Qty,(select isnull(sum(l.Total),0) from BakDly l where l.Vchcode=d.Vchcode) as Total"
                + " from Dlyndx d left join Vchtype v on v.Vchtype=d.VchType left join Stock k on k.TypeID=d.KtypeID left join Stock k2 on k2.TypeID=d.KtypeID2 left join SType s on s.TypeID=d.STypeID"
                + " left join Employee e on e.TypeID=d.InputNo left join Employee e1 on e1.TypeID=d.InputNo1 left join Employee e2 on e2.TypeID=d.InputNo2"
                + " left join Employee e3 on e3.TypeID=d.InputNo3 left join Employee e4 on e4.TypeID=d.InputNo4"
                + " where d.VchType='701' and d.draft=@Draft and d.Date>=@BeginDate and d.Date<=@EndDate and (@ETypeID='' or d.InputNo=@ETypeID) and (@BillCode='' or d.Number like '%'+@BillCode+'%')"
                + " and (@KTypeID='' or d.KtypeID=@KTypeID) and (@KTypeID2='' or d.KtypeID2=@KTypeID2) and (@PTypeID='' or exists(select 1 from BakDly l where l.Vchcode=d.Vchcode and l.PtypeId=@PTypeID))"
                + " and (@SaveBeginDate='' or d.SaveDate>=@SaveBeginDate) and (@SaveEndDate='' or d.SaveDate<=@SaveEndDate) order by d.Date desc,d.Vchcode desc";
            return Query(DbName, sql, P("@Draft", State == "1" ? "0" : "1"), P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@ETypeID", All(EtypeID_)), P("@BillCode", BillCode),
                P("@KTypeID", All(KtypeID_)), P("@KTypeID2", All(KtypeID2_)), P("@PTypeID", All(PtypeID_)), P("@SaveBeginDate", SaveBeginDate), P("@SaveEndDate", SaveEnddate));
        }

        /// <summary>服装要货单/配货单明细</summary>
        public DataSet GetFZFZGetBillCourseDetail(string DbName, string Vchcode)
        {
            string sql = "select l.DlyOrder,l.Vchcode,l.PtypeId as PtypeID_,p.UserCode as PUserCode,p.FullName as Pfullname,l.ColorId,'' as colorname,l.SizeID,'' as sizename,"
                + "l.Qty,l.Price,p.Preprice4 as RetailPrice,l.Qty*p.Preprice4 as RetailTotal,l.Total,l.Comment,p.UserCode as ProductCode,p.FullName as ProductName"
                + " from BakDly l join PType p on p.TypeID=l.PtypeId where l.Vchcode=@Vchcode order by l.DlyOrder";
            return QuerySet(DbName, sql, P("@Vchcode", Vchcode));
        }
        #endregion

        #region 拜访
        /// <summary>需拜访: the customers in the employee's visit plans (Belrator_EmBaiCusPlan) for the date</summary>
        public DataTable GetXuyifang(string ename, string edate, string DbName)
        {
            return Query(DbName, "select l.Customerid as BTypeID_,l.CustomerName as BTypeName,p.BillDate,p.ETypeName from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_List l on l.BillId=p.BillId"
                + " where p.ETypeid=@ETypeID and p.BillDate=@BillDate and p.deleted!='1' and l.deleted!='1'", P("@ETypeID", All(ename)), P("@BillDate", edate));
        }

        /// <summary>未拜访: the planned customers of the date the employee has not signed in at (Belrator_Signing)</summary>
        public DataTable GetWeifang(string ename, string edate, string DbName)
        {
            return Query(DbName, "select l.Customerid as BTypeID_,l.CustomerName as BTypeName,p.BillDate,p.ETypeName from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_List l on l.BillId=p.BillId"
                + " where p.ETypeid=@ETypeID and p.BillDate=@BillDate and p.deleted!='1' and l.deleted!='1' and not exists(select 1 from Belrator_Signing s"
                + " where s.BtypeID=l.Customerid and s.EmployeeID=@ETypeID and SUBSTRING(s.Time,1,10)=@BillDate)", P("@ETypeID", All(ename)), P("@BillDate", edate));
        }
        #endregion
    }
}
