/*
 * Request shapes for the phone interface, one class per call named in its summary. The properties
 * only hold values and do no checks. Most classes carry DbName and EditionName as plain strings,
 * the kinds of argument that SQLDBManger.getDbHelper and the Billtype lookups take. Several also
 * carry CodeWord.
 */
namespace DBUtility.SqlHelpers
{
    /// <summary>
    /// Request of GetBTypeLastBaiduSign (客户最近一次签到).
    /// </summary>
    public class GetBtypeLastSign
    {
        /// <summary>
        /// BtypeID is numeric here, while the other classes carry ids as strings, with
        /// trailing-underscore names such as PTypeID_.
        /// </summary>
        public int BtypeID { get; set; }
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        /// <summary>
        /// LoginID is an int here but a string in AppSendNoticeRootObject and
        /// GetGoodsNumberTrackRootObject.
        /// </summary>
        public int LoginID { get; set; }
        public string SignType { get; set; }
    }

    /// <summary>
    /// Request of GetPriceTrackOnLine (价格跟踪).
    /// </summary>
    public class GetPriceTrackOnLineRootObject
    {
        public string BTypeID_ { get; set; }
        public string CodeWord { get; set; }
        /// <summary>
        /// CountNub is text, not a number, so any conversion falls to whoever reads it.
        /// </summary>
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetSerial (序列号查询).
    /// </summary>
    public class GetSerialRootObject
    {
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string STypeID_ { get; set; }
        /// <summary>
        /// Serial is kept as the caller sent it; nothing here trims it or checks its format.
        /// </summary>
        public string Serial { get; set; }
    }

    /// <summary>
    /// Request of GetSerialTrackOnLine (序列号跟踪).
    /// </summary>
    public class GetSerialTrackOnLineRootObject
    {
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string PTypeSerial { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetSerialStock (序列号库存状况).
    /// </summary>
    public class GetSerialStockRootObject
    {
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetSerialBill (单据序列号).
    /// </summary>
    public class GetSerialBillRootObject
    {
        public string BillNumberId { get; set; }
        /// <summary>
        /// BillType is a string. Billtype.GetBillTypeid can turn a phone code such as "Sale" into
        /// an edition's id such as "11".
        /// </summary>
        public string BillType { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        /// <summary>
        /// IsBusiness is text, not bool, so it holds whatever value the caller sends.
        /// </summary>
        public string IsBusiness { get; set; }
        public string PTypeID_ { get; set; }
        public string STypeID_ { get; set; }
    }

    /// <summary>
    /// Request of AppSendNotice (发公告).
    /// </summary>
    public class AppSendNoticeRootObject
    {
        public string CodeWord { get; set; }
        public string Content { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string NoticeTitle { get; set; }
        /// <summary>
        /// ReciveID and ReciveName identify the receiver. TipContent holds "全体人员" and "GD01001" as
        /// the name and mark for everyone.
        /// </summary>
        public string ReciveID { get; set; }
        public string ReciveName { get; set; }
        /// <summary>
        /// Time is text; no date parsing happens in this class.
        /// </summary>
        public string Time { get; set; }
    }

    /// <summary>
    /// Request of GetVipCard (会员积分查询).
    /// </summary>
    public class GetVipCardRootObject
    {
        /// <summary>
        /// BeginDate and EndDate are strings, so their date format is not checked here.
        /// </summary>
        public string BeginDate { get; set; }
        public string CardType { get; set; }
        public string CardZT { get; set; }
        public string CodeWord { get; set; }
        public string CountNub { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string STypeID_ { get; set; }
        public string VipCardCode { get; set; }
        public string VipCardName { get; set; }
        public string VipCardPhone { get; set; }
    }

    /// <summary>
    /// Request of GetGoodsNumber (批次查询) and GetStockGoodsNumber (批次库存分布).
    /// </summary>
    public class GetGoodsNumberRootObject
    {
        /// <summary>
        /// One shape serves two calls, GetGoodsNumber and GetStockGoodsNumber, so a change here
        /// affects both.
        /// </summary>
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string KTypeID_ { get; set; }
        public string PTypeID_ { get; set; }
    }

    /// <summary>
    /// Request of GetGoodsNumberTrack (批次跟踪).
    /// </summary>
    public class GetGoodsNumberTrackRootObject
    {
        /// <summary>
        /// Dates are strings here too; unlike GetGoodsNumberRootObject, this class carries LoginID
        /// and JobNumber but no CodeWord.
        /// </summary>
        public string BeginDate { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string EndDate { get; set; }
        public string JobNumber { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginID { get; set; }
        public string PTypeID_ { get; set; }
    }
}
