/*
 * Declares the request bodies for the customer, visit, sign-in, attendance, photo, log and plan,
 * notice and push-binding calls. Each is a class of auto-properties with no behaviour. Every
 * scalar member is a string, so dates, coordinates, counts, sizes and flags travel as text, and
 * any parsing, range checking or defaulting is left to the code that reads these objects. Three
 * classes nest others: AddBTypeVisitRootObject and VisitPlanRootObject hold lists of VisitPlan,
 * and UploadImageRootObject pairs one Upbillindex head with a list of UPbillList rows. No class
 * sets initial values, so an unassigned member, list or head included, stays null.
 */
using System.Collections.Generic;

namespace Model.JsonClass
{
    /// <summary>
    /// Request of AddNewBtype (客户基本信息新增).
    /// </summary>
    public class AddNewBtypeRootObject
    {
        /// <summary>
        /// ARCredit is text like every other scalar here, so a value such as "5000" reaches the
        /// reader unconverted, and an empty string or null is kept exactly as given.
        /// </summary>
        public string ARCredit { get; set; }
        public string Address { get; set; }
        public string AreaID { get; set; }
        /// <summary>
        /// This create request holds BTypeCode and BTypeName but no BTypeID_ member, unlike the
        /// update and upload requests below, so it cannot name an existing customer record.
        /// </summary>
        public string BTypeCode { get; set; }
        public string BTypeName { get; set; }
        public string ClassID { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string ETypeID { get; set; }
        public string EditionName { get; set; }
        public string GatherBTypeID { get; set; }
        /// <summary>
        /// Image1 to Image3 are three fixed slots rather than a list, so at most three images fit
        /// in one request and unused slots stay null.
        /// </summary>
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        /// <summary>
        /// Latitude and Longitude are separate strings; nothing here checks their range or format,
        /// so a swapped or empty pair is carried unchanged.
        /// </summary>
        public string Latitude { get; set; }
        public string LevelID { get; set; }
        public string LineID { get; set; }
        public string LoginID { get; set; }
        public string Longitude { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// ParID is kept as its plain string, with no link to any other member of this class.
        /// </summary>
        public string ParID { get; set; }
        public string Person { get; set; }
        public string PriceType { get; set; }
        public string Tel { get; set; }
        public string VisitDay { get; set; }
    }

    /// <summary>
    /// Request of UpdateBType (7.1的客户修改).
    /// </summary>
    public class UpdateBTypeRootObject
    {
        public string ARCredit { get; set; }
        public string Address { get; set; }
        public string AreaID { get; set; }
        /// <summary>
        /// BTypeID_ selects the customer being changed. The trailing underscore is part of the
        /// name, so a serializer that maps keys to property names will not fill it from a key
        /// spelled BTypeID.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BTypeName { get; set; }
        public string ClassID { get; set; }
        public string DbName { get; set; }
        /// <summary>
        /// Distance is a string, so a value such as "12.5" keeps whatever unit and precision the
        /// sender used.
        /// </summary>
        public string Distance { get; set; }
        public string ETypeID { get; set; }
        public string EditionName { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Latitude { get; set; }
        public string LevelID { get; set; }
        public string LineID { get; set; }
        public string LineName { get; set; }
        public string LoginID { get; set; }
        public string Longitude { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// UpdateBType holds both Address and NewAddress, so the current and the requested address
        /// travel in one object.
        /// </summary>
        public string NewAddress { get; set; }
        public string Person { get; set; }
        public string PriceType { get; set; }
        public string Tel { get; set; }
        /// <summary>
        /// UpdateReason sits beside the changed fields, so one request carries both the change and
        /// its reason.
        /// </summary>
        public string UpdateReason { get; set; }
        public string VisitDay { get; set; }
    }

    /// <summary>
    /// Request of UploadBtypeAddress (提交客户新旧地址).
    /// </summary>
    public class UploadBtypeDataRootObject
    {
        public string AreaID { get; set; }
        public string BTypeID_ { get; set; }
        public string BTypeName { get; set; }
        public string ClassID { get; set; }
        public string DbName { get; set; }
        public string Distance { get; set; }
        public string ETypeID { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Latitude { get; set; }
        public string LineID { get; set; }
        public string LoginID { get; set; }
        public string Longitude { get; set; }
        public string Mobile { get; set; }
        public string NewAddress { get; set; }
        /// <summary>
        /// OldAddress and NewAddress are both explicit here, unlike UpdateBTypeRootObject, which
        /// pairs NewAddress with a plain Address.
        /// </summary>
        public string OldAddress { get; set; }
        public string Person { get; set; }
        public string Phone { get; set; }
        public string UpdateReason { get; set; }
        public string VisitDay { get; set; }
        /// <summary>
        /// oldPriceType and priceType start in lower case while the other members do not; with
        /// case-sensitive name mapping the incoming keys must use exactly this case, or these two
        /// stay null.
        /// </summary>
        public string oldPriceType { get; set; }
        public string priceType { get; set; }
    }

    /// <summary>
    /// Request of FZUploadBtypeAddress (提交客户新旧地址).
    /// </summary>
    public class FZUploadBtypeDataRootObject
    {
        /// <summary>
        /// This variant carries a single Address instead of an old and new pair, and adds Comment
        /// and UserCode.
        /// </summary>
        public string Address { get; set; }
        public string BTypeID_ { get; set; }
        public string BTypeName { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string Mobile { get; set; }
        public string Person { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// PriceTypeid ends in lower-case "id", unlike the PriceType members of the other customer
        /// requests, so it maps to a different key.
        /// </summary>
        public string PriceTypeid { get; set; }
        public string UserCode { get; set; }
    }

    /// <summary>
    /// Request of UpLoadBtyBcard (下载客户单).
    /// </summary>
    public class UpLoadBtyBcardRootObject
    {
        /// <summary>
        /// UpLoadBtyBcardRootObject and LookBtypeImageRootObject have the same two members but stay
        /// separate types, so a change to one does not reach the other.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string DbName { get; set; }
    }

    /// <summary>
    /// Request of LookBtypeImage (查看客户门头照片).
    /// </summary>
    public class LookBtypeImageRootObject
    {
        public string BTypeID_ { get; set; }
        public string DbName { get; set; }
    }

    /// <summary>
    /// Request of InsertBTypeNote (增加备忘功能).
    /// </summary>
    public class InsertBTypeNoteRootObject
    {
        /// <summary>
        /// Comment and Content are separate members, so a note can carry both a body and a remark.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string Comment { get; set; }
        public string Content { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of LookBTypeNote (查询备忘接口).
    /// </summary>
    public class LookBTypeNoteRootObject
    {
        public string BTypeID_ { get; set; }
        /// <summary>
        /// BeginDate and EndDate are plain strings; nothing here orders them or checks their
        /// format, so an end before the begin is passed on unchanged.
        /// </summary>
        public string BeginDate { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        public string State { get; set; }
        public string UserID { get; set; }
    }

    /// <summary>
    /// Request of FinishBTypeNote (完成备忘接口).
    /// </summary>
    public class FinishBTypeNoteRootObject
    {
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        /// <summary>
        /// NoteID alone picks the note to finish; unlike the insert and look requests there is no
        /// BTypeID_ here.
        /// </summary>
        public string NoteID { get; set; }
    }

    /// <summary>
    /// Request of MyCustomerNetwork (我的客户网).
    /// </summary>
    public class MyCustomerNetworkRootObject
    {
        /// <summary>
        /// This request names its customer through CustomID and CustomName rather than the BTypeID_
        /// used by most other customer requests.
        /// </summary>
        public string Address { get; set; }
        public string BillNumberID { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string CustomID { get; set; }
        public string CustomName { get; set; }
        public string DbName { get; set; }
        public string Latitude { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string Longitude { get; set; }
        public string Person { get; set; }
        public string Tel { get; set; }
        public string TypeID { get; set; }
    }

    /// <summary>
    /// Request of MyCustomerCommunicate (客户沟通记录).
    /// </summary>
    public class MyCustomerCommunicateRootObject
    {
        public string CodeWord { get; set; }
        public string Content { get; set; }
        public string CustomName { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string Person { get; set; }
        /// <summary>
        /// tel is lower case, unlike the Tel member in MyCustomerNetworkRootObject, so the two map
        /// to differently cased keys.
        /// </summary>
        public string tel { get; set; }
    }

    /// <summary>
    /// Request of VisitPlanCusInfo (拜访详情---基本信息), VisitPlanSaleReport (拜访详情---业务动态), VisitPlanData (拜访详情---拜访计划数据).
    /// </summary>
    public class BaiFangRootObject
    {
        /// <summary>
        /// One shape serves all three visit-detail calls, so a member added here is sent to every
        /// one of them.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
    }

    /// <summary>
    /// Request of BaiFangCount (统计拜访数).
    /// </summary>
    public class BaiFangCountRootObject
    {
        /// <summary>
        /// CountNub is a string, so a count such as "20" must be parsed by the reader; an empty
        /// value is not replaced by any default.
        /// </summary>
        public string CountNub { get; set; }
        public string Date { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string ZT { get; set; }
    }

    /// <summary>
    /// Request of AddBTypeVisit (新增拜访接口).
    /// </summary>
    public class AddBTypeVisitRootObject
    {
        public string BillDate { get; set; }
        public string BillNumberID { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// IsHighModle is text, not bool, so its accepted values are set by whatever reads it.
        /// </summary>
        public string IsHighModle { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Visitplan differs from VisitPlanRootObject.VisitPlan only in the case of one letter;
        /// both hold VisitPlan items, and when the key is absent the list is null, not empty.
        /// </summary>
        public List<VisitPlan> Visitplan { get; set; }
    }

    /// <summary>
    /// Request of GetBTypeVisitList (获取当前操作员今日需拜访的客户列表).
    /// </summary>
    public class GetBTypeVisitListRootObject
    {
        public string CodeWord { get; set; }
        /// <summary>
        /// Condition and ConditionType are separate strings, so how one is read depends on the
        /// value of the other in whatever code reads them.
        /// </summary>
        public string Condition { get; set; }
        public string ConditionType { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of VisitPlan (拜访规划).
    /// </summary>
    public class VisitPlanRootObject
    {
        public string BillDate { get; set; }
        public string BillNumberID { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The property shares the name VisitPlan with its element type, which C# allows; it stays
        /// null unless a list is assigned.
        /// </summary>
        public List<VisitPlan> VisitPlan { get; set; }
    }

    /// <summary>
    /// One planned visit of VisitPlanRootObject.VisitPlan and AddBTypeVisitRootObject.Visitplan.
    /// </summary>
    public class VisitPlan
    {
        /// <summary>
        /// BTypeID has no trailing underscore here, unlike BTypeID_ in the customer requests, so
        /// the two spellings map to different keys.
        /// </summary>
        public string BTypeID { get; set; }
        public string BTypeName { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Request of VisitNotSign (无法拜访签到接口（跳店）).
    /// </summary>
    public class VisitNotSign
    {
        /// <summary>
        /// VisitNotSign also uses BTypeID without the underscore, and carries both Reason and
        /// ReasonID, so text and id can be sent together.
        /// </summary>
        public string BTypeID { get; set; }
        public string BillID { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        /// <summary>
        /// LodeID appears here and in BaiduSignRootObject with this exact spelling.
        /// </summary>
        public string LodeID { get; set; }
        public string LoginID { get; set; }
        public string Reason { get; set; }
        public string ReasonID { get; set; }
    }

    /// <summary>
    /// Request of GetEmpVisitData (读取已拜访，未拜访), GetVisitLV (拜访率).
    /// </summary>
    public class GetEmpVisitDataRootObject
    {
        /// <summary>
        /// One shape serves both GetEmpVisitData and GetVisitLV, so both calls receive the same
        /// member set.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of BaiduSign (百度地图签到).
    /// </summary>
    public class BaiduSignRootObject
    {
        /// <summary>
        /// Accuracy, like Latitude and Longitude below, is text, so no numeric precision or unit is
        /// fixed by this class.
        /// </summary>
        public string Accuracy { get; set; }
        public string Address { get; set; }
        public string BTypeID_ { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Datetime is a string with no fixed format here, kept separate from the server clock that
        /// GetDateTime returns.
        /// </summary>
        public string Datetime { get; set; }
        public string DbName { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string EditionName { get; set; }
        public string IMEI { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Latitude { get; set; }
        public string LodeID { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string Longitude { get; set; }
        /// <summary>
        /// Obligate and Obligate1 are kept as they stand, two extra string members with no stated
        /// meaning in this class.
        /// </summary>
        public string Obligate { get; set; }
        public string Obligate1 { get; set; }
        public string OnLinetype { get; set; }
        public string Phonenub { get; set; }
        public string QianType { get; set; }
        public string State { get; set; }
    }

    /// <summary>
    /// Request of GetBaiduSign (获取百度地图签到).
    /// </summary>
    public class GetBaiduSignRootObject
    {
        /// <summary>
        /// GetBaiduSignBySignTypeRootObject repeats these six members and adds SignType, so the two
        /// requests differ only in that filter.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetBaiduSignBySignType (关于轨迹查询中，自动签到、手动签到、全部).
    /// </summary>
    public class GetBaiduSignBySignTypeRootObject
    {
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        /// <summary>
        /// SignType is text; which values select which kind of sign-in is up to whatever reads it.
        /// </summary>
        public string SignType { get; set; }
    }

    /// <summary>
    /// Request of GetBtypeSignData (业务行程).
    /// </summary>
    public class GetBtypeSignRootObject
    {
        /// <summary>
        /// This request carries both BTypeID_ and EtypeID_, so results can be narrowed by customer
        /// and by EtypeID_ at once.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// EtypeID_ has a lower-case t, while Upbillindex uses ETypeID_, so the two names map to
        /// differently cased keys.
        /// </summary>
        public string EtypeID_ { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetSignTotalData (在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数).
    /// </summary>
    public class GetSignTotalDataObject
    {
        /// <summary>
        /// GetSignTotalDataObject carries both LoginID and UserID, so the caller and the person
        /// whose totals are wanted can differ.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        public string UserID { get; set; }
        /// <summary>
        /// btypeID_ starts in lower case, unlike BTypeID_ elsewhere, and needs a key with that
        /// exact case under case-sensitive mapping.
        /// </summary>
        public string btypeID_ { get; set; }
    }

    /// <summary>
    /// Request of SubmitUserKaoQin (提交考勤).
    /// </summary>
    public class SubmitUserKaoQin
    {
        /// <summary>
        /// Address, Distance and the coordinates are all strings, so a sign-in position is sent as
        /// text.
        /// </summary>
        public string Address { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string Distance { get; set; }
        public string EditionName { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Latitude { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string Longitude { get; set; }
        public string PhoneNum { get; set; }
        /// <summary>
        /// Say lets an attendance submission carry its explanation in the same request;
        /// SubmitKaoQinSay sends one afterwards.
        /// </summary>
        public string Say { get; set; }
        public string SignType { get; set; }
        public string TeamID { get; set; }
        public string TimeID { get; set; }
    }

    /// <summary>
    /// Request of SubmitKaoQinSay (提交考勤说明接口).
    /// </summary>
    public class SubmitKaoQinSay
    {
        /// <summary>
        /// SubmitKaoQinSay repeats SignType, TeamID and TimeID from SubmitUserKaoQin and adds
        /// SignID and Date, so a later explanation names the same attendance slot.
        /// </summary>
        public string CodeWord { get; set; }
        public string Date { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string Say { get; set; }
        public string SignID { get; set; }
        public string SignType { get; set; }
        public string TeamID { get; set; }
        public string TimeID { get; set; }
    }

    /// <summary>
    /// Request of GetUserKaoQinState (查询用户当天考勤状态接口).
    /// </summary>
    public class GetUserKaoQinState
    {
        /// <summary>
        /// GetUserKaoQinState has no date member, so the day it refers to is chosen by whatever
        /// reads it.
        /// </summary>
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string TeamID { get; set; }
    }

    /// <summary>
    /// Request of GetUserKaoQinList (查询用户当月考勤记录接口).
    /// </summary>
    public class GetUserKaoQinList
    {
        /// <summary>
        /// The date range, State and OneSelf filter the list, while CountNub is another count sent
        /// as text.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
        public string OneSelf { get; set; }
        public string State { get; set; }
        public string TeamID { get; set; }
        /// <summary>
        /// UseID is spelled without an r, so it does not map to the UserID key used by other
        /// requests.
        /// </summary>
        public string UseID { get; set; }
    }

    /// <summary>
    /// Request of UpMoreImage (上传图片).
    /// </summary>
    public class UploadImageRootObject
    {
        /// <summary>
        /// UploadImageRootObject pairs one Upbillindex head with a UPbillList list; if either is
        /// left unset it is null when read.
        /// </summary>
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public List<UPbillList> UPbillList { get; set; }
        /// <summary>
        /// The property shares its name Upbillindex with its type; only one head is held per
        /// upload.
        /// </summary>
        public Upbillindex Upbillindex { get; set; }
    }

    /// <summary>
    /// The upload head inside UploadImageRootObject.
    /// </summary>
    public class Upbillindex
    {
        public string Address { get; set; }
        public string BillID { get; set; }
        public string BTypeID_ { get; set; }
        public string BtypeName { get; set; }
        public string Comment { get; set; }
        public string DeviceID { get; set; }
        public string ETypeID_ { get; set; }
        /// <summary>
        /// GPS is one string, unlike the separate Latitude and Longitude members elsewhere, so its
        /// format is fixed only by the sender.
        /// </summary>
        public string GPS { get; set; }
        public string Obligate1 { get; set; }
    }

    /// <summary>
    /// One photo of UploadImageRootObject.UPbillList (PImage is Base64), read as a table like BillList.
    /// </summary>
    public class UPbillList
    {
        /// <summary>
        /// Sn is text, so any ordering of rows by it is string-based unless the reader converts it.
        /// </summary>
        public string Sn { get; set; }
        public string ITypeID { get; set; }
        /// <summary>
        /// ImgSize is sent beside PImage as separate text; nothing here ties the two together or
        /// checks one against the other.
        /// </summary>
        public string ImgSize { get; set; }
        public string PImage { get; set; }
    }

    /// <summary>
    /// Request of GetPhotoList (手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户).
    /// </summary>
    public class GetPhotoListObject
    {
        /// <summary>
        /// Every filter member is a plain string, so an empty or null value reaches the reader as
        /// given.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string ImageTypeID { get; set; }
        public string SortID { get; set; }
        public string UserID { get; set; }
    }

    /// <summary>
    /// Request of SubmitPhotoReply (提交照片评论数据).
    /// </summary>
    public class PhotoReply
    {
        /// <summary>
        /// PhotoReply shares BillID and ImageTypeID with PhotoReplyList below, so a reply and a
        /// reply-list request can name the same photo with the same pair.
        /// </summary>
        public string BillID { get; set; }
        public string CodeWord { get; set; }
        public string Comment { get; set; }
        public string Content { get; set; }
        public string DbName { get; set; }
        public string ImageTypeID { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
    }

    /// <summary>
    /// Request of GetPhotoReplyList (获取照片的评论数据).
    /// </summary>
    public class PhotoReplyList
    {
        /// <summary>
        /// PhotoReplyList holds only the keys and the caller's login, with no paging or date range.
        /// </summary>
        public string BillID { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string ImageTypeID { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of AddPlan (添加日志).
    /// </summary>
    public class AddPlanRootObject
    {
        /// <summary>
        /// AddDailyRootObject below matches this class member for member and adds PlanTime.
        /// </summary>
        public string CodeWord { get; set; }
        public string Content { get; set; }
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string DbName { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string Theme { get; set; }
        public string Time { get; set; }
        /// <summary>
        /// obligate and obligate1 are lower case here, unlike Obligate and Obligate1 in
        /// BaiduSignRootObject, so they map to differently cased keys.
        /// </summary>
        public string obligate { get; set; }
        public string obligate1 { get; set; }
    }

    /// <summary>
    /// Request of AddDaily (添加计划).
    /// </summary>
    public class AddDailyRootObject
    {
        public string CodeWord { get; set; }
        public string Content { get; set; }
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string DbName { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        /// <summary>
        /// PlanTime is the only member AddDailyRootObject has beyond those of AddPlanRootObject.
        /// </summary>
        public string PlanTime { get; set; }
        public string Theme { get; set; }
        public string Time { get; set; }
        public string obligate { get; set; }
        public string obligate1 { get; set; }
    }

    /// <summary>
    /// Request of GetPlan (获取日志), GetDaily (获取计划).
    /// </summary>
    public class GetPlanRootObject
    {
        /// <summary>
        /// One shape serves both GetPlan and GetDaily; CustomerID and the date range are plain
        /// strings.
        /// </summary>
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string CustomerID { get; set; }
        public string DbName { get; set; }
        public string EndDate { get; set; }
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Request of GetComNotice (通知公告), GetComPromotion (促销品管理), GetRecommended (推荐品管理).
    /// </summary>
    public class GetComNoticeRootObject
    {
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        /// <summary>
        /// MsgType is text, so which notice kind it selects is decided by whatever reads it.
        /// </summary>
        public string MsgType { get; set; }
    }

    /// <summary>
    /// Request of GetDealersNotice (获取经销商公告的接口).
    /// </summary>
    public class GetDealersNoticeObject
    {
        public string BeginDate { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// LoginID_ ends with an underscore, unlike every other LoginID here, so it needs a key
        /// spelled that way.
        /// </summary>
        public string LoginID_ { get; set; }
    }

    /// <summary>
    /// Request of Pigeon (推送设备绑定).
    /// </summary>
    public class PigeonRootObject
    {
        public string AccessId { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string DeviceToken { get; set; }
        /// <summary>
        /// Imie is kept exactly as spelled, so with name-based mapping only a key with that
        /// spelling fills it.
        /// </summary>
        public string Imie { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string SecretKey { get; set; }
        public string Tag { get; set; }
    }
}
