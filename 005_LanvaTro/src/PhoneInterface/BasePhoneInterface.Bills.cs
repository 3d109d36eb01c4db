using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口的数据访问: 单据过账与配送、审核、附件、数据包、生产任务单、文档、商品、会员卡、通知促销推荐
    /// </summary>
    public partial class BasePhoneInterface
    {
        /// <summary>进销存档案表 ptype、btype、employee 的编号、编码、名称列 (互恒版另有列名, 见 HHPhoneInterface)</summary>
        protected virtual string PId { get { return "typeid"; } }
        protected virtual string PCode { get { return "UserCode"; } }
        protected virtual string PName { get { return "FullName"; } }
        /// <summary>ptype 的拼音码、条码列 (进销存版; 财贸版为 NamePy、BarCode, 见 CMBPhoneInterface)</summary>
        protected virtual string PPy { get { return "PyCode"; } }
        protected virtual string PBar { get { return "Entrycode"; } }
        protected virtual string BId { get { return "typeid"; } }
        protected virtual string BName { get { return "fullname"; } }
        protected virtual string EId { get { return "typeid"; } }
        protected virtual string EName { get { return "fullname"; } }

        #region 单据过账
        /// <summary>该单据是否已保存在进销存中</summary>
        public bool IfEXistsBillcode(string DbName, string billnumberid, string billtypeid)
        {
            return Any(DbName, "select count(1) from BillIndex where BillNumberId=@id and BillType=@type", P("@id", billnumberid), P("@type", billtypeid));
        }

        /// <summary>单据仍是草稿(未过账)时才可操作</summary>
        public bool ifDataTrue(string DbName, string billnumberid, string BillTypeID)
        {
            return Any(DbName, "select count(1) from BillIndex where BillNumberId=@id and BillType=@type and Draft=1", P("@id", billnumberid), P("@type", BillTypeID));
        }

        /// <summary>过账: 过账过程 WTL_DlyAccount 返回一行, 末三列为 消息类型、成功标志("1")、说明</summary>
        public DataTable Posting(string DbName, string vchcode)
        {
            return Table(DbName, "exec WTL_DlyAccount @vchcode", P("@vchcode", vchcode));
        }

        /// <summary>配送提交: 记入 Belrator_DispatchVisit</summary>
        public int SubmitDispatchBill(string DbName, string LoginID, string LoginName, string BillType, string BillID, string BTypeID, string BillDate, string BillCode, string Address, string Longitude, string Latitude, string Comment)
        {
            return Exec(DbName, "insert into Belrator_DispatchVisit(VisitType,VisitDateTime,CusTypeID,CusName,EmpTypeID,EmpName,GPS,Explain,Comment,obligate,obligate1)"
                + " select @BillType,@BillDate,@BTypeID,isnull((select " + BName + " from btype where " + BId + "=@BTypeID),''),@LoginID,@LoginName,@Longitude+','+@Latitude,@Address,@Comment,@BillID,@BillCode",
                P("@BillType", BillType), P("@BillDate", BillDate), P("@BTypeID", BTypeID), P("@LoginID", LoginID), P("@LoginName", LoginName), P("@Longitude", Longitude),
                P("@Latitude", Latitude), P("@Address", Address), P("@Comment", Comment), P("@BillID", BillID), P("@BillCode", BillCode));
        }
        #endregion

        #region 单据审核
        /// <summary>该职员是否有审核权(审核流程 AuditingFlowdetail 中有他)</summary>
        public virtual bool GetIfAudit(string DbName, string ETypeID_)
        {
            return Any(DbName, "select count(1) from AuditingFlowdetail where ETypeID=@e", P("@e", ETypeID_));
        }

        /// <summary>待我审核的单据 (PR_BelratorQueryMeAuditingBill)</summary>
        public virtual DataTable IsNoApproved(string DbName, string STypeID_, string editionname, string OperatorId, string StartDate, string EndDate, string BillCode, string billtypeid, string Comment, string AudState)
        {
            return Table(DbName, "exec PR_BelratorQueryMeAuditingBill @STypeID_,@OperatorId,@StartDate,@EndDate,@BillCode,@BillType,@Comment,@AudState",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@StartDate", StartDate), P("@EndDate", EndDate), P("@BillCode", BillCode), P("@BillType", billtypeid),
                P("@Comment", Comment), P("@AudState", AudState));
        }

        /// <summary>审核时间、审核人及审核状态 (PR_BelratorAuditingBillDetail)</summary>
        public DataSet GetBillDateorPerson(string DbName, string STypeID_, string BillIndexType, string Etypeid, string Billid)
        {
            return Set(DbName, "exec PR_BelratorAuditingBillDetail @STypeID_,@BillType,@Etypeid,@BillID", P("@STypeID_", STypeID_), P("@BillType", BillIndexType), P("@Etypeid", Etypeid), P("@BillID", Billid));
        }

        /// <summary>该单据各级的审核记录 (PR_BelratorAuditingBillDetails): BillDate、BCheckedName、AuditeeFullName</summary>
        public DataSet GetSplit(string DbName, string STypeID_, string OperatorId, string BillNumberId, string billtypeid, string jj)
        {
            return Set(DbName, "exec PR_BelratorAuditingBillDetails @STypeID_,@OperatorId,@BillID,@BillType,@Level",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@BillID", BillNumberId), P("@BillType", billtypeid), P("@Level", jj));
        }

        /// <summary>审核原因 (PR_BelratorBillAudtingCheckReason): AuditReson、Comment</summary>
        public DataSet IsAndits(string DbName, string STypeID_, string OperatorId, string BillNumberId, string billtypeid)
        {
            return Set(DbName, "exec PR_BelratorBillAudtingCheckReason @STypeID_,@OperatorId,@BillID,@BillType",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@BillID", BillNumberId), P("@BillType", billtypeid));
        }

        /// <summary>审核单据 (PR_BelratorBillAuditingDeal)</summary>
        public virtual bool GetReview(string DbName, string STypeID_, string OperatorId, string nBillID, string AudStat, string AudExplain, string billtypeid, string strReturnBillCode)
        {
            return Exec(DbName, "exec PR_BelratorBillAuditingDeal @STypeID_,@OperatorId,@BillID,@AudStat,@AudExplain,@BillType,@ReturnBillCode",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@BillID", nBillID), P("@AudStat", AudStat), P("@AudExplain", AudExplain), P("@BillType", billtypeid),
                P("@ReturnBillCode", strReturnBillCode)) != 0;
        }

        /// <summary>反审核 (PR_BelratorUnCheckBill)</summary>
        public virtual bool IsAudit(string DbName, string STypeID_, string OperatorId, string BillNumberId, string billtypeid)
        {
            return Exec(DbName, "exec PR_BelratorUnCheckBill @STypeID_,@OperatorId,@BillID,@BillType",
                P("@STypeID_", STypeID_), P("@OperatorId", OperatorId), P("@BillID", BillNumberId), P("@BillType", billtypeid)) != 0;
        }
        #endregion

        #region 单据附件
        /// <summary>单据附件列表(不含内容)</summary>
        public DataTable GetBillFileList(string DbName, string IsBusiness, string LoginID, string BillID, string BillType, string BillTypeID)
        {
            return Table(DbName, "select SiteID,FileName,UploadTime,Memo from BillFile where BillNumberId=@id and BillType=@type order by UploadTime", P("@id", BillID), P("@type", BillTypeID));
        }

        /// <summary>单据的一个附件(含内容 FileContent)</summary>
        public DataTable GetGraspBillFile(string DbName, string IsBusiness, string LoginID, string BillID, string BillType, string BillTypeID, string FileID)
        {
            return Table(DbName, "select SiteID,FileName,FileContent from BillFile where BillNumberId=@id and BillType=@type and SiteID=@file", P("@id", BillID), P("@type", BillTypeID), P("@file", FileID));
        }
        #endregion

        #region 商品图片
        /// <summary>多个商品的图片; ptypeid 形如 'A'*'B', 返回 [{PtypeID_,NubCount,Image(base64)}] 的 JSON</summary>
        public string images(string DbName, string ptypeid)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            string ids = InList((ptypeid ?? "").Replace('*', ','), ps);
            DataTable dt = Table(DbName, "select PtypeID_,NubCount,Image from Belrator_PtypeImage where PtypeID_ in (" + ids + ") order by PtypeID_,NubCount", ps.ToArray());
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new Dictionary<string, string> { { "PtypeID_", dr["PtypeID_"].ToString() }, { "NubCount", dr["NubCount"].ToString() },
                    { "Image", Base64(dr["Image"]) } });
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(list);
        }

        private static string Base64(object image)
        {
            return image is byte[] ? Convert.ToBase64String((byte[])image) : "";
        }

        /// <summary>一个商品的全部图片, Images 为图片的 base64</summary>
        public DataTable GetPtypeImages(string DbName, string Ptypeid)
        {
            DataTable dt = Table(DbName, "select Nub ID,PtypeID_ PTypeID,Image from Belrator_PtypeImage where PtypeID_=@id order by NubCount", P("@id", Ptypeid));
            dt.Columns.Add("Images");
            foreach (DataRow dr in dt.Rows) dr["Images"] = Base64(dr["Image"]);
            return dt;
        }
        #endregion

        #region 生产任务单
        public DataTable GetProductionBillList(string DbName, string LoginID, string BeginDate, string EndDate, string BillCode, string WTypeID_, string PTypeID_, string ScanBar, string Comment)
        {
            return Table(DbName, "select b.BillID Bill_ID,b.BillCode,b.BillDate,b.DateBegin,b.DateEnd,b.WTypeID,w.UserCode WShopCode,w.FullName WShopName,b.BTypeID,bt." + BName + " BTypeName,"
                + " b.InputNo,e." + EName + " InputName,b.Comment,d.PTypeID,p." + PCode + " PTypeCode,p." + PName + " PTypeName,p.Standard,p.Type,p.Area,d.UnitID_,d.UnitNum,d.UnitName,d.UnitRate,"
                + " d.Qty,d.ToQty,d.DlyOrder,d.UsedType,d.Comment PTypeComment"
                + " from ProductionBill b join ProductionBillDetail d on d.BillID=b.BillID left join ptype p on p." + PId + "=d.PTypeID left join WorkShop w on w.typeid=b.WTypeID"
                + " left join btype bt on bt." + BId + "=b.BTypeID left join employee e on e." + EId + "=b.InputNo"
                + " where b.BillDate between @BeginDate and @EndDate and (@BillCode='' or b.BillCode like '%'+@BillCode+'%') and (@WTypeID='' or b.WTypeID=@WTypeID)"
                + " and (@PTypeID='' or d.PTypeID=@PTypeID) and (@ScanBar='' or p." + PBar + "=@ScanBar) and (@Comment='' or b.Comment like '%'+@Comment+'%') order by b.BillDate desc,b.BillID",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@BillCode", BillCode), P("@WTypeID", WTypeID_), P("@PTypeID", PTypeID_), P("@ScanBar", ScanBar), P("@Comment", Comment));
        }

        public DataTable GetProductionBillDetail(string DbName, string LoginID, string BillID)
        {
            return Table(DbName, "select d.BillID Bill_ID,d.UsedType,d.DlyOrder,d.PTypeID,p." + PCode + " PTypeCode,p." + PName + " PTypeName,p.Standard,p.Type,p.Area,d.UnitID_,d.UnitNum,d.UnitName,d.UnitRate,"
                + " d.Qty,d.ToQty,d.Comment from ProductionBillDetail d left join ptype p on p." + PId + "=d.PTypeID where d.BillID=@id order by d.DlyOrder", P("@id", BillID));
        }
        #endregion

        #region 文档
        public DataTable GetDocumentsClass(string DbName, string ParID, string LoginID)
        {
            return Table(DbName, "select TypeID,ParID,Sonnum,UserCode,FullName,Comment from Belrator_DocumentClass where Deleted=0 and ParID=@ParID order by UserCode", P("@ParID", ParID));
        }

        /// <summary>文档列表, 每页 20 条(CountNub 为页码)</summary>
        public DataTable GetDocuments(string DbName, string ClassID, string Condition, string CountNub)
        {
            int page;
            int.TryParse(CountNub, out page);
            return Table(DbName, "select * from (select ROW_NUMBER() over (order by d.UploadDate desc) Row,d.FileID,d.FileName,d.ClassID,c.FullName ClassName,d.LoginID,d.FileType,d.FileSize,"
                + " u.LoginName,d.UploadDate,d.ModifyDate,d.Comment from Belrator_Document d left join Belrator_DocumentClass c on c.TypeID=d.ClassID left join Belrator_User u on u.LoginID=d.LoginID"
                + " where d.Deleted=0 and (@ClassID='' or d.ClassID=@ClassID) and (@Condition='' or d.FileName like '%'+@Condition+'%')) t where Row between @start and @end",
                P("@ClassID", ClassID), P("@Condition", Condition), P("@start", (Math.Max(page, 1) - 1) * 20 + 1), P("@end", Math.Max(page, 1) * 20));
        }
        #endregion

        #region 商品档案
        public DataTable GetPTypeInfoList(string DbName, string LoginID, string Condition, string ParID, string KTypeID)
        {
            return Table(DbName, "select p." + PId + " ID,p.ParID,p.Sonnum,p." + PCode + " Code,p." + PName + " FullName,p.Standard,p.Type,p.Area Place,p." + PPy + " namepy,p." + PBar + " BarCode,p.Unit1 Unit,p.Comment Remark from ptype p"
                + " where p.deleted=0 and p." + PId + "<>'00000' and (@ParID='' or p.ParID=@ParID) and (@Condition='' or p." + PName + " like '%'+@Condition+'%' or p." + PCode + " like '%'+@Condition+'%'"
                + " or p." + PPy + " like '%'+@Condition+'%' or p." + PBar + "=@Condition) order by p." + PCode, P("@ParID", ParID), P("@Condition", Condition));
        }

        public DataTable GetPTypeUnitList(string DbName, string LoginID, string PTypeID)
        {
            return Table(DbName, "select PTypeID_ ptypeid,UnitID_ unitid,UnitName unitname,UnitNum,UnitRate,IsDefault from Belrator_PTypeUnits where PTypeID_=@id order by UnitNum", P("@id", PTypeID));
        }

        public DataTable GetPTypePriceList(string DbName, string LoginID, string PTypeID, string UnitID)
        {
            return Table(DbName, "select p.PTypeID_,p.UnitID_,t.PriceType,t.SaleOrBuy,t.FullName,p.Price from Belrator_PTypePrice p join Belrator_PriceType t on t.PriceType=p.PriceType"
                + " where p.PTypeID_=@id and (@unit='' or p.UnitID_=@unit)", P("@id", PTypeID), P("@unit", UnitID));
        }

        /// <summary>新增商品, 返回新商品的 TypeID</summary>
        public DataTable AddPtype(string DbName, string ParID, string UserCode, string FullName, string Standard, string Type, string Area, string NamePy, string Unit, string BarCode, string Comment)
        {
            return Table(DbName, "declare @id varchar(50); select @id=@ParID+right('00000'+cast(isnull(max(cast(right(" + PId + ",5) as int)),0)+1 as varchar(10)),5) from ptype where ParID=@ParID;"
                + " insert into ptype(" + PId + ",ParID,leveal,sonnum,soncount," + PCode + "," + PName + ",Standard,Type,Area," + PPy + ",Unit1," + PBar + ",Comment,deleted)"
                + " select @id,@ParID,isnull((select leveal+1 from ptype where " + PId + "=@ParID),1),0,0,@UserCode,@FullName,@Standard,@Type,@Area,@NamePy,@Unit,@BarCode,@Comment,0;"
                + " update ptype set sonnum=sonnum+1,soncount=soncount+1 where " + PId + "=@ParID; select @id TypeID",
                P("@ParID", ParID), P("@UserCode", UserCode), P("@FullName", FullName), P("@Standard", Standard), P("@Type", Type), P("@Area", Area), P("@NamePy", NamePy),
                P("@Unit", Unit), P("@BarCode", BarCode), P("@Comment", Comment));
        }

        /// <summary>修改商品</summary>
        public bool UpdatePtype(string DbName, string PTypeID, string UserCode, string FullName, string Standard, string Type, string Area, string NamePy, string BarCode, string Comment)
        {
            return Exec(DbName, "update ptype set " + PCode + "=@UserCode," + PName + "=@FullName,Standard=@Standard,Type=@Type,Area=@Area," + PPy + "=@NamePy," + PBar + "=@BarCode,Comment=@Comment where " + PId + "=@id",
                P("@UserCode", UserCode), P("@FullName", FullName), P("@Standard", Standard), P("@Type", Type), P("@Area", Area), P("@NamePy", NamePy), P("@BarCode", BarCode),
                P("@Comment", Comment), P("@id", PTypeID)) > 0;
        }
        #endregion

        #region 商品收藏
        public bool AddBelrator_PtypeCollection(string DbName, Model.JsonClass.Belrator_PtypeCollectionEntity model)
        {
            return Exec(DbName, "insert into Belrator_PtypeCollection(ptypeid_,loginid,createdate) values(@ptypeid,@loginid,@createdate)",
                P("@ptypeid", model.Ptypeid_), P("@loginid", model.LoginId), P("@createdate", model.Createdate)) > 0;
        }

        public bool DeleteBelrator_PtypeCollection(string DbName, string LoginId)
        {
            return Exec(DbName, "delete from Belrator_PtypeCollection where loginid=@loginid", P("@loginid", LoginId)) > 0;
        }

        /// <summary>该用户收藏的商品; strWhere 为调用方给的附加条件</summary>
        public DataTable GetPtypeCollection(string DbName, string LoginId, string strWhere)
        {
            return Table(DbName, "select a.nub,a.ptypeid_,a.loginid,a.createdate,b." + PName + " fullname,b." + PCode + " usercode from Belrator_PtypeCollection a join ptype b on a.ptypeid_=b." + PId + " where a.loginid=@loginid"
                + (string.IsNullOrWhiteSpace(strWhere) ? "" : " and " + strWhere), P("@loginid", LoginId));
        }
        #endregion

        #region 会员卡
        public DataTable GetVipCard(string DbName, string VipCardCode, string VipCardName, string VipCardPhone, string BeginDate, string EndDate, string STypeID_, string CardType, string CardZT)
        {
            return Table(DbName, "select v.CardID,v.CardNo VipCardCode,t.FullName TypeName,t.FullName BName,v.Deleted,v.FullName,v.LjTotal,v.LjJf,v.Comment,v.BeginMoney,v.CardState,v.BeginCent,"
                + " v.Jf,v.Total,v.Graph,v.Zhuzhi,convert(varchar(10),v.ActivateDate,120) CardActivateDate,cast(v.Tel as nvarchar(100)) VipCardPhone,"
                + " convert(varchar(10),v.Birthday,120) Birthday,cast(t.Discount as varchar(50)) Discount,cast(v.STypeID as varchar(50)) STypeID_,cast(s.FullName as nvarchar(200)) STypeName"
                + " from VipCard v left join VipCardType t on t.TypeID=v.TypeID left join SType s on s.TypeID=v.STypeID"
                + " where (@code='' or v.CardNo like '%'+@code+'%') and (@name='' or v.FullName like '%'+@name+'%') and (@phone='' or v.Tel like '%'+@phone+'%')"
                + " and (@begin='' or v.ActivateDate>=@begin) and (@end='' or v.ActivateDate<=@end) and (@stype='' or v.STypeID=@stype) and (@type='' or v.TypeID=@type)"
                + " and (@state='' or v.CardState=@state) order by v.CardNo",
                P("@code", VipCardCode), P("@name", VipCardName), P("@phone", VipCardPhone), P("@begin", BeginDate), P("@end", EndDate), P("@stype", STypeID_), P("@type", CardType), P("@state", CardZT));
        }

        /// <summary>会员充值: 记充值单并加卡上余额, 返回充值单号</summary>
        public string VipCardRecharge(string DbName, string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney, string Preferential, string Comment, string LoginID, string BillCode)
        {
            return Table(DbName, "insert into VipCardRecharge(CardNo,ETypeID,STypeID,ATypeID,Total,CZTotal,Comment,LoginID,BillCode,BillDate)"
                + " values(@card,@e,@s,@a,@money,cast(@money as numeric(18,4))+cast(@pref as numeric(18,4)),@comment,@login,@code,convert(varchar(19),getdate(),120));"
                + " update VipCard set Total=Total+cast(@money as numeric(18,4))+cast(@pref as numeric(18,4)) where CardNo=@card; select @code",
                P("@card", CardNO), P("@e", ETypeID_), P("@s", STypeID_), P("@a", PayAtypeID_), P("@money", PayMoney), P("@pref", string.IsNullOrEmpty(Preferential) ? "0" : Preferential),
                P("@comment", Comment), P("@login", LoginID), P("@code", BillCode)).Rows[0][0].ToString();
        }

        public DataTable GetVipCardRecharge(string DbName, string VipCardCode, string LoginId, string StratDate, string EndDate)
        {
            return Table(DbName, "select r.CardNo cardno,t.FullName CardType,r.BillDate billdate,r.CZTotal cztotal,r.Total total,r.Comment comment from VipCardRecharge r"
                + " left join VipCard v on v.CardNo=r.CardNo left join VipCardType t on t.TypeID=v.TypeID where r.CardNo=@card and r.BillDate between @begin and @end order by r.BillDate desc",
                P("@card", VipCardCode), P("@begin", StratDate), P("@end", EndDate));
        }

        public DataTable GetVipCardConsumption(string DbName, string VipCardCode, string LoginId, string StratDate, string EndDate, string CardType, string VipCardName, string VipCardPhone)
        {
            return Table(DbName, "select b.BillNumberId BillID,b.BillType,v.CardNo cardno,v.TypeID CardType,b.BillDate billdate,n.BillName billname,b.BillCode billcode,b.Qty qty,b.Totalmoney total,"
                + " cast(v.FullName as nvarchar(200)) VipCardName,cast(v.Total as varchar(50)) CZTotal,cast(v.LjTotal as varchar(50)) SumTotal,cast(t.FullName as nvarchar(200)) CardTypeName,"
                + " cast(b.Comment as nvarchar(500)) comment from BillIndex b join VipCard v on v.CardID=b.VipCardID"
                + " left join VipCardType t on t.TypeID=v.TypeID left join BillName n on n.BillType=b.BillType where b.Draft=0 and b.BillDate between @begin and @end"
                + " and (@card='' or v.CardNo=@card) and (@type='' or v.TypeID=@type) and (@name='' or v.FullName like '%'+@name+'%') and (@phone='' or v.Tel like '%'+@phone+'%') order by b.BillDate desc",
                P("@begin", StratDate), P("@end", EndDate), P("@card", VipCardCode), P("@type", CardType), P("@name", VipCardName), P("@phone", VipCardPhone));
        }

        /// <summary>生日在 BeginDate 与 EndDate 之间(只比月日)的会员</summary>
        public DataTable GetVipCardBirthday(string DbName, string STypeID_, string BeginDate, string EndDate)
        {
            return Table(DbName, "select CardNo VipCardCode,convert(varchar(10),ActivateDate,120) CardActivateDate,FullName VipCardName,cast(Tel as nvarchar(100)) VipCardPhone,TypeID CardType,CardState,"
                + " cast(Address as nvarchar(500)) CardholderAddress,IDCard CardholderID,Birthday,Organization CardholderOrganization from VipCard where Deleted=0 and (@stype='' or STypeID=@stype)"
                + " and right(convert(varchar(10),Birthday,120),5) between right(@begin,5) and right(@end,5) order by right(convert(varchar(10),Birthday,120),5)",
                P("@stype", STypeID_), P("@begin", BeginDate ?? ""), P("@end", EndDate ?? ""));
        }

        public DataTable GetFZVipCardConsumptionDetail(string DbName, string LoginID, string BillIDType, string BillID)
        {
            return Table(DbName, "select b.BillNumberId BillID,b.BillType,b.BillDate,v.CardNo VipCardCode,v.FullName CardHolder,d.PtypeId PTypeID_,p.UserCode PTypeCode,p.FullName PTypeName,"
                + " cast(p.Unit1 as nvarchar(50)) Unit,cast(d.ColorID as varchar(50)) ColorID,cast(c.ColorName as nvarchar(100)) ColorName,cast(d.SizeID as varchar(50)) SizeID,z.SizeName,"
                + " cast(d.Qty as varchar(50)) Qty,d.Price,d.Total from BillIndex b join salebill d on d.BillNumberId=b.BillNumberId"
                + " left join VipCard v on v.CardID=b.VipCardID left join ptype p on p.typeid=d.PtypeId left join Color c on c.ColorID=d.ColorID left join Size z on z.SizeID=d.SizeID"
                + " where b.BillNumberId=@id and b.BillType=@type order by d.DlyOrder", P("@id", BillID), P("@type", BillIDType));
        }

        /// <summary>取下一个单据编号: 按单据类型、日期、操作员累加 Belrator_BillCode_Seed, 返回 (ReturnType, ReturnValue)</summary>
        public DataTable GetGetBillCodeFromGrasp(string DbName, string LoginID, string nWork, string BillType, string oldBillCode, string BillDate)
        {
            return Table(DbName, "if not exists(select 1 from Belrator_BillCode_Seed where BillTypeID=@type and ETypeID_=@login and BillDate=@date)"
                + " insert into Belrator_BillCode_Seed(BillTypeID,ETypeID_,BillDate,Seed) values(@type,@login,@date,0);"
                + " update Belrator_BillCode_Seed set Seed=Seed+1 where BillTypeID=@type and ETypeID_=@login and BillDate=@date;"
                + " select case when @old<>'' and exists(select 1 from BillIndex where BillCode=@old) then '2' else '1' end ReturnType,"
                + " @work+replace(@date,'-','')+right('0000'+cast(Seed as varchar(18)),4) ReturnValue from Belrator_BillCode_Seed where BillTypeID=@type and ETypeID_=@login and BillDate=@date",
                P("@type", BillType), P("@login", LoginID), P("@date", BillDate), P("@old", oldBillCode), P("@work", nWork));
        }

        /// <summary>新增会员卡</summary>
        public int InsertVipCard(string DbName, Model.JsonClass.InsertVip model)
        {
            return Exec(DbName, "insert into VipCard(CardNo,TypeID,FullName,Tel,Birthday,STypeID,BeginMoney,Total,CardState,ActivateDate,Deleted,Comment)"
                + " values(@code,@type,@name,@phone,@birthday,@stype,@money,@money,0,convert(varchar(10),getdate(),120),0,@comment)",
                P("@code", model.VipCardCode), P("@type", model.CardType), P("@name", model.VipCardName), P("@phone", model.VipCardPhone), P("@birthday", model.Birthday),
                P("@stype", model.STypeID_), P("@money", string.IsNullOrEmpty(model.BeginMoney) ? "0" : model.BeginMoney), P("@comment", model.Comment));
        }
        #endregion

        #region 通知、促销、推荐、账套
        /// <summary>通知公告: 写入时不记类型 (obligate 存图片地址), 故不按 MsgType 筛; 无接收人或接收人有本人的, 每页 20 条</summary>
        public DataTable ManageNoticeGetList(string DbName, string strWhere, string LoginID, string CountNub, string MsgType)
        {
            int page;
            int.TryParse(CountNub, out page);
            return Table(DbName, "select * from (select ROW_NUMBER() over (order by n.Num desc) Row,n.* from Belrator_ManageNotice n where"
                + " (not exists(select 1 from Belrator_NoticeReciveUser r where r.NoticeID=n.NoticeID_) or exists(select 1 from Belrator_NoticeReciveUser r where r.NoticeID=n.NoticeID_ and r.ReciveID=@login))"
                + (string.IsNullOrWhiteSpace(strWhere) ? "" : " and " + strWhere) + ") t where Row between @start and @end",
                P("@login", LoginID), P("@start", (Math.Max(page, 1) - 1) * 20 + 1), P("@end", Math.Max(page, 1) * 20));
        }

        public DataTable ManagePromotionGetList(string DbName, string strWhere)
        {
            return Table(DbName, "select * from Belrator_ManagePromotion" + Where(strWhere) + " order by Priority,Num desc");
        }

        public DataTable ManageRecommendedGetList(string DbName, string strWhere)
        {
            return Table(DbName, "select * from Belrator_ManageRecommended" + Where(strWhere) + " order by Priority,Num desc");
        }

        /// <summary>账套唯一值: 安装时写入 Belrator_Sysdata 的 ZtUnique</summary>
        public string ZtUnique(string DbName)
        {
            return Table(DbName, "select TypeValues from Belrator_Sysdata where TypeName='ZtUnique'").Rows[0][0].ToString();
        }
        #endregion
    }
}
