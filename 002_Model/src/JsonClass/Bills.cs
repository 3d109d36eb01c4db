/*
 * Request and payload classes for the phone interface, one per endpoint or shared by a few, made
 * only of auto-properties. Most carry DbName and EditionName, the pair the BLL wrappers take, with
 * EditionName going to getPhoneInterfaceVersion. A property nobody sets stays null, and the one
 * int stays 0. Names are not the same across classes, for example BillID, BillNumberID,
 * BillNumberId and NBillID, or ETypeID_ and EtypeID_, so each class must be filled with its own
 * spelling.
 */
using System.Collections.Generic;

namespace Model.JsonClass
{
    /// <summary>
    /// Request of UpLoadPrintBelratorBillServer (打印接口).
    /// </summary>
    public class RootObject
    {
        /// <summary>
        /// BillList and Billndex come in one object with DbName and EditionName, so the lines
        /// belong to their head by sitting in the same RootObject rather than by a BillNumberID of
        /// their own; BillList stays null if no lines are set.
        /// </summary>
        public List<BillList> BillList { get; set; }
        public Billndex Billndex { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
    }

    /// <summary>
    /// The bill head inside RootObject.
    /// </summary>
    public class Billndex
    {
        /// <summary>
        /// Uses the same field names as Model.Belrator_BillIndex, except that it spells Logindate,
        /// STypeID_ and STypeID2_ where that entity has LoginDate, Stypeid and Stypeid2, and it
        /// lacks State, which only the entity has.
        /// </summary>
        public string BillNumberID { get; set; }
        public string LoginId { get; set; }
        public string LoginName { get; set; }
        public string BarterType { get; set; }
        public string BillCode { get; set; }
        public string UserTypeID { get; set; }
        public string UserFullName { get; set; }
        public string Logindate { get; set; }
        public string BillType { get; set; }
        public string BillTypeID { get; set; }
        public string BillDate { get; set; }
        public string BTypeID_ { get; set; }
        /// <summary>
        /// sumQty, sumTotal, PreferenceMoney and PayMoney are text here as in the entity, and this
        /// class does not check the totals against the lines.
        /// </summary>
        public string sumQty { get; set; }
        public string sumTotal { get; set; }
        public string STypeID_ { get; set; }
        public string STypeID2_ { get; set; }
        public string KTypeID_ { get; set; }
        public string KTypeID2_ { get; set; }
        public string ETypeID_ { get; set; }
        public string DTypeID_ { get; set; }
        public string Comment { get; set; }
        public string PriceTrack { get; set; }
        public string PreferenceMoney { get; set; }
        public string VipCardID { get; set; }
        public string PayATypeID_ { get; set; }
        public string PayATypeName { get; set; }
        public string PayMoney { get; set; }
        public string CargoID { get; set; }
        public string CargoID2 { get; set; }
        public string CargoName { get; set; }
        public string CargoName2 { get; set; }
        public string Explain { get; set; }
        public string PHID { get; set; }
    }

    /// <summary>
    /// One line of RootObject.BillList. The service reads the lines as a table whose columns are these properties.
    /// </summary>
    public class BillList
    {
        /// <summary>
        /// Each property name matches Model.Belrator_BillIndex_List, which adds only BillNumberID;
        /// UintNum, UintName and UintRate sit beside UnitID_ in both.
        /// </summary>
        public string DetailRowID { get; set; }
        public string PTypeID_ { get; set; }
        public string PTypeName { get; set; }
        public string KTypeID_ { get; set; }
        public string KTypeID2_ { get; set; }
        public string STypeID_ { get; set; }
        public string DetailType_ { get; set; }
        public string UsedType { get; set; }
        public string ColorID { get; set; }
        public string ColorName { get; set; }
        public string SizeID { get; set; }
        public string SizeName { get; set; }
        public string UnitID_ { get; set; }
        public string UintNum { get; set; }
        public string UintName { get; set; }
        public string UintRate { get; set; }
        /// <summary>
        /// PDAQty, PDAPrice, PDADiscount and PDADistPrice are strings, so a blank or non-numeric
        /// quantity or price is not rejected by this class.
        /// </summary>
        public string PDAQty { get; set; }
        public string PDAPrice { get; set; }
        public string PDADiscount { get; set; }
        public string PDADistPrice { get; set; }
        public string Comment { get; set; }
        public string StockQty { get; set; }
        public string ParBarcode { get; set; }
        public string PackQty { get; set; }
        public string PreferenTotal { get; set; }
    }

    /// <summary>
    /// Request of SubmitDispatchBill (提交单据配送数据).
    /// </summary>
    public class DispatchBill
    {
        /// <summary>
        /// Holds the thirteen values that SubmitBill.SubmitDispatchBill takes, plus CodeWord, which
        /// that method does not take. That method's parameters put Longitude before Latitude and
        /// EditionName before DbName, unlike the order here.
        /// </summary>
        public string Address { get; set; }
        public string BTypeID { get; set; }
        public string BillCode { get; set; }
        public string BillDate { get; set; }
        public string BillID { get; set; }
        public string BillType { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string Latitude { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string Longitude { get; set; }
    }

    /// <summary>
    /// Request of GraspBillDlyAccount (单据过账).
    /// </summary>
    public class GraspBillDlyAccountObject
    {
        /// <summary>
        /// A request class; the BillPosting.GraspBillDlyAccount that SubmitDispatchBill returns is
        /// a separate result type with Success, MsgType and Detail.
        /// </summary>
        public string BillID { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
    }

    /// <summary>
    /// Request of GetGraspBillFileList (订单、草稿、经营历程,获取单据附件列表).
    /// </summary>
    public class GraspBillFileList
    {
        /// <summary>
        /// GraspBillFile below has these eight properties plus FileID, so a single-file request is
        /// a list request with the file's ID added.
        /// </summary>
        public string BillID { get; set; }
        public string BillType { get; set; }
        public string BillTypeID { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string IsBusiness { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetGraspBillFile (下载单据单个附件).
    /// </summary>
    public class GraspBillFile
    {
        public string BillID { get; set; }
        public string BillType { get; set; }
        public string BillTypeID { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string FileID { get; set; }
        public string IsBusiness { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetBillCodeFromGrasp (获取单据编号 dranevel).
    /// </summary>
    public class GetBillCodeFromGraspObject
    {
        /// <summary>
        /// oldBillCode and nWork start with a lowercase letter, and a case-sensitive reader needs
        /// those exact spellings.
        /// </summary>
        public string BillDate { get; set; }
        public string BillType { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string nWork { get; set; }
        public string oldBillCode { get; set; }
    }

    /// <summary>
    /// Request of GetBillDateorPerson.
    /// </summary>
    public class GetBillDateorPersonRootObject
    {
        /// <summary>
        /// Has no CodeWord, and names the bill NBillID, as GetReviewRootObject does.
        /// </summary>
        public string BillTypeID { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string NBillID { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetBillLookFujin (经营历程单据查看相关附件).
    /// </summary>
    public class GetBillLookFujinObject
    {
        /// <summary>
        /// Names the bill BillNumberID, while the file requests above use BillID.
        /// </summary>
        public string BillNumberID { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
    }

    /// <summary>
    /// Request of GetBillTypeList (获取单据类型信息).
    /// </summary>
    public class GetBillTypeObject
    {
        /// <summary>
        /// Its six properties have the same names as the parameters of
        /// WeChatBaseBll.GetBillTypeList.
        /// </summary>
        public string Billtype { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string Type { get; set; }
        public string Typename { get; set; }
    }

    /// <summary>
    /// Request of GetApproved (查询未审核单据), GetNoApproved (查询已审核单据).
    /// </summary>
    public class GetApprovedRootObject
    {
        /// <summary>
        /// One class serves two endpoints, so both receive the same fields; BeginDate and EndDate
        /// are strings, and the range is not checked here.
        /// </summary>
        public string BeginDate { get; set; }
        public string BillCode { get; set; }
        public string BillTypeID { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string IfAudit { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetAndits (查询审核原因), GetAudit (反审核单据), GetSplit (判断此单据是否已审核).
    /// </summary>
    public class GetAnditsRootObject
    {
        /// <summary>
        /// Spells the bill key BillNumberId with a lowercase d, unlike BillNumberID in other
        /// classes, and is shared by three endpoints.
        /// </summary>
        public string BillIndexType { get; set; }
        public string BillNumberId { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetReview (审核单据).
    /// </summary>
    public class GetReviewRootObject
    {
        /// <summary>
        /// Shares BillIndexType, ETypeID_ and STypeID_ with GetAnditsRootObject, but names the bill
        /// NBillID and has no CodeWord.
        /// </summary>
        public string AudExplain { get; set; }
        public string AudStat { get; set; }
        public string BillIndexType { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string NBillID { get; set; }
        public string STypeID_ { get; set; }
        public string strReturnBillCode { get; set; }
    }

    /// <summary>
    /// Request of FZSearchFZGetBillCourse (服装查询门店要货单).
    /// </summary>
    public class FZSearchFZGetBillCourseRootObject
    {
        /// <summary>
        /// Carries two date ranges, BeginDate to EndDate and SaveBeginDate to SaveEnddate. It
        /// spells the type keys EtypeID_, KtypeID_, KtypeID2_, PtypeID_ and StypeID_ with a
        /// lowercase t, unlike ETypeID_ and KTypeID_ elsewhere.
        /// </summary>
        public string BeginDate { get; set; }
        public string BillCode { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string EtypeID_ { get; set; }
        public string KtypeID2_ { get; set; }
        public string KtypeID_ { get; set; }
        public string LoginID { get; set; }
        public string PtypeID_ { get; set; }
        public string SaveBeginDate { get; set; }
        public string SaveEnddate { get; set; }
        public string State { get; set; }
        public string StypeID_ { get; set; }
    }

    /// <summary>
    /// Request of FZSearchFZGetBillCourseDetail (服装查询配货单验收查询明细接口).
    /// </summary>
    public class GetFZFZGetBillCourseDetailRootObject
    {
        /// <summary>
        /// Apart from CodeWord, CountNub and the routing pair, Vchcode is its only field.
        /// </summary>
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string Vchcode { get; set; }
    }

    /// <summary>
    /// Request of GetProductionBillList (生产任务单查询).
    /// </summary>
    public class GetProductionBillListObject
    {
        /// <summary>
        /// ScanBar and WTypeID_ appear only in this class.
        /// </summary>
        public string BeginDate { get; set; }
        public string BillCode { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        public string PTypeID_ { get; set; }
        public string ScanBar { get; set; }
        public string WTypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetProductionBillDetail (生产任务单明细).
    /// </summary>
    public class GetProductionBillDetailObject
    {
        /// <summary>
        /// Names one task by BillID and has no CountNub.
        /// </summary>
        public string BillID { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetPtypeList (获取商品信息), GetStockList (获取仓库信息), GetBtypeList (获取往来单位信息).
    /// </summary>
    public class PBSGetObject
    {
        /// <summary>
        /// The fields are exactly the union of the filters that WeChatBaseBll's GetPtypeList,
        /// GetStockList and GetCustomerWx take. Stand and Type are parameters only of GetPtypeList,
        /// Tel only of GetCustomerWx, and GetStockList takes only Parid and CountNub beyond the
        /// routing values.
        /// </summary>
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string FullName { get; set; }
        public string LoginID { get; set; }
        public string PY { get; set; }
        public string Parid { get; set; }
        public string Stand { get; set; }
        public string Tel { get; set; }
        public string Type { get; set; }
        public string UserCode { get; set; }
    }

    /// <summary>
    /// Request of GetPTypeInfoList (商品档案查询).
    /// </summary>
    public class GetPTypeInfoListObject
    {
        /// <summary>
        /// Condition is a single string, and KTypeID has no trailing underscore, unlike KTypeID_
        /// elsewhere.
        /// </summary>
        public string CodeWord { get; set; }
        public string Condition { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID { get; set; }
        public string LoginID { get; set; }
        public string ParID { get; set; }
    }

    /// <summary>
    /// Request of GetPTypeUnitList (商品单位信息查询).
    /// </summary>
    public class GetPTypeUnitListObject
    {
        /// <summary>
        /// Names the product PTypeID, without the trailing underscore of PTypeID_.
        /// </summary>
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string PTypeID { get; set; }
    }

    /// <summary>
    /// Request of GetPTypeImage (增加获取某个商品图片的接口).
    /// </summary>
    public class GetPTypeImageRootObject
    {
        /// <summary>
        /// Uses NubCount where the other classes use CountNub.
        /// </summary>
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string NubCount { get; set; }
        public string PtypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetPtypeImages (获取商品图片).
    /// </summary>
    public class GetPtypeImagesRootObject
    {
        /// <summary>
        /// Has no EditionName, unlike the single-image request above, and spells the product key
        /// PTypeID_ where that one uses PtypeID_.
        /// </summary>
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string PTypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetImages (获取图片).
    /// </summary>
    public class GetImagesRootObject
    {
        /// <summary>
        /// Carries no CodeWord or CountNub, only the routing pair and PtypeID_.
        /// </summary>
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string PtypeID_ { get; set; }
    }

    /// <summary>
    /// Request of AddPtypeCollection (商品收藏增加).
    /// </summary>
    public class PtypeCollectionAddObject
    {
        /// <summary>
        /// PTypeIDList is null when not set. PtypeCollectionBLL.AddBelrator_PtypeCollection takes
        /// one Belrator_PtypeCollectionEntity holding one Ptypeid_, so storing n IDs from this
        /// array takes n entities.
        /// </summary>
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginId { get; set; }
        public string[] PTypeIDList { get; set; }
    }

    /// <summary>
    /// One favourite product, as AddPtypeCollection stores it.
    /// </summary>
    public class Belrator_PtypeCollectionEntity
    {
        /// <summary>
        /// Createdate and Nub are strings with no default. The entity has no DbName or EditionName,
        /// because PtypeCollectionBLL takes those as separate arguments.
        /// </summary>
        public string Createdate { get; set; }
        public string LoginId { get; set; }
        public string Nub { get; set; }
        public string Ptypeid_ { get; set; }
    }

    /// <summary>
    /// Request of GetPtypeCollection (商品收藏信息获取).
    /// </summary>
    public class PtypeCollectionGetObject
    {
        /// <summary>
        /// Carries only LoginId and the routing pair; PtypeCollectionBLL.GetPtypeCollection also
        /// takes strWhere, which has no field here.
        /// </summary>
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginId { get; set; }
    }

    /// <summary>
    /// Request of StockPDState (服装盘点准备).
    /// </summary>
    public class StockPDStateRootObject
    {
        /// <summary>
        /// Time and KTypeID_ are its only fields beyond CodeWord and the routing pair.
        /// </summary>
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string Time { get; set; }
    }

    /// <summary>
    /// Request of InsertVipCard (新增会员卡).
    /// </summary>
    public class InsertVip
    {
        /// <summary>
        /// Has no DbName or EditionName; InsertVipCardBLL.InsertVipCard takes both as separate
        /// arguments and passes this object on as given. Birthday and BeginMoney are strings, and
        /// their format is not checked here.
        /// </summary>
        public string Birthday { get; set; }
        public string BeginMoney { get; set; }
        public string CardType { get; set; }
        public string Comment { get; set; }
        public string STypeID_ { get; set; }
        public string VipCardCode { get; set; }
        public string VipCardName { get; set; }
        public string VipCardPhone { get; set; }
    }

    /// <summary>
    /// Request of GetVipCardBirthday (会员生日查询).
    /// </summary>
    public class GetVipCardBirthdayObject
    {
        /// <summary>
        /// Uses BeginDate where VipCardConsumptionObject uses StartDate.
        /// </summary>
        public string BeginDate { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetVipCardConsumption (会员的消费明细).
    /// </summary>
    public class VipCardConsumptionObject
    {
        /// <summary>
        /// Names its range StartDate and EndDate and can carry CardNO, VipCardName and VipCardPhone
        /// together; the class does not require any of them to be set.
        /// </summary>
        public string CardNO { get; set; }
        public string CardType { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginId { get; set; }
        public string StartDate { get; set; }
        public string VipCardName { get; set; }
        public string VipCardPhone { get; set; }
    }

    /// <summary>
    /// Request of GetFZVipCardConsumptionDetail (会员消费明细 dranevel).
    /// </summary>
    public class VipCardFZConsumptionObject
    {
        public string BillID { get; set; }
        public string BillType { get; set; }
        public string CodeWord { get; set; }
        /// <summary>
        /// This CountNub is an int, so it is 0 when unset, while every other class here holds
        /// CountNub as a string.
        /// </summary>
        public int CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetVipCardRecharge (会员的充值明细).
    /// </summary>
    public class VipCardRechargeObject
    {
        /// <summary>
        /// Its name differs from VipCardRechargeoObject below by one letter. This one holds a date
        /// range, CountNub and LoginId; that one holds the payment fields and LoginID.
        /// </summary>
        public string CardNO { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginId { get; set; }
        public string StartDate { get; set; }
    }

    /// <summary>
    /// Request of VipCardRecharge (会员的充值单).
    /// </summary>
    public class VipCardRechargeoObject
    {
        public string BillCode { get; set; }
        public string CardNO { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string ETypeID_ { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string PayAtypeID_ { get; set; }
        /// <summary>
        /// PayMoney and Preferential are strings, so the amounts are not checked here.
        /// </summary>
        public string PayMoney { get; set; }
        public string Preferential { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetDocumentClass (获取文档分类接口).
    /// </summary>
    public class GetDocumentClass
    {
        /// <summary>
        /// ParID is the only filter besides CodeWord, LoginID and the routing pair.
        /// </summary>
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string ParID { get; set; }
    }

    /// <summary>
    /// Request of GetDocuments (获取文档列表的接口).
    /// </summary>
    public class GetDocuments
    {
        /// <summary>
        /// ClassID, Condition and CountNub are the filters, and the class is named after its
        /// endpoint, like GetDocumentClass above.
        /// </summary>
        public string ClassID { get; set; }
        public string CodeWord { get; set; }
        public string Condition { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
    }
}
