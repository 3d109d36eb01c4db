/*
 * Plain string-property entities for a phone bill head and its lines, and for a customer card and
 * its lines. Every field except Belrator_CusCard_list.Num is a string, so amounts, quantities and
 * dates arrive as text that whatever reads them must parse. The classes hold no logic and no
 * defaults beyond null.
 */
namespace Model
{
    /// <summary>
    /// Belrator_BillIndex:实体类 (table Belrator_Billindex, the head of a bill sent by the phone)
    /// </summary>
    public class Belrator_BillIndex
    {
        /// <summary>
        /// Model.JsonClass.Billndex has almost the same names, but it has no State, spells
        /// LoginDate as Logindate, and uses STypeID_ and STypeID2_ for Stypeid and Stypeid2, so
        /// copying between the two by exact property name leaves those fields behind.
        /// </summary>
        public string BTypeID_ { get; set; }
        public string BarterType { get; set; }
        public string BillCode { get; set; }
        public string BillDate { get; set; }
        public string BillNumberID { get; set; }
        public string BillType { get; set; }
        public string BillTypeID { get; set; }
        public string CargoID { get; set; }
        public string CargoID2 { get; set; }
        public string CargoName { get; set; }
        public string CargoName2 { get; set; }
        public string Comment { get; set; }
        public string DTypeID_ { get; set; }
        public string ETypeID_ { get; set; }
        public string Explain { get; set; }
        public string KTypeID2_ { get; set; }
        public string KTypeID_ { get; set; }
        public string LoginDate { get; set; }
        public string LoginId { get; set; }
        public string LoginName { get; set; }
        public string PHID { get; set; }
        public string PayATypeID_ { get; set; }
        public string PayATypeName { get; set; }
        /// <summary>
        /// PayMoney, PreferenceMoney, sumQty and sumTotal are text, so an empty or non-numeric
        /// value is not rejected by this class.
        /// </summary>
        public string PayMoney { get; set; }
        public string PreferenceMoney { get; set; }
        public string PriceTrack { get; set; }
        public string State { get; set; }
        public string Stypeid { get; set; }
        public string Stypeid2 { get; set; }
        public string UserFullName { get; set; }
        public string UserTypeID { get; set; }
        public string VipCardID { get; set; }
        public string sumQty { get; set; }
        public string sumTotal { get; set; }
    }

    /// <summary>
    /// Belrator_BillIndex_List:实体类 (table Belrator_Billindex_List, one line of that bill)
    /// </summary>
    public class Belrator_BillIndex_List
    {
        /// <summary>
        /// BillNumberID is the only property here that Model.JsonClass.BillList lacks; the other 25
        /// names match it exactly, so this class is a BillList line plus the BillNumberID it shares
        /// with Belrator_BillIndex.
        /// </summary>
        public string BillNumberID { get; set; }
        public string ColorID { get; set; }
        public string ColorName { get; set; }
        public string Comment { get; set; }
        public string DetailRowID { get; set; }
        public string DetailType_ { get; set; }
        public string KTypeID2_ { get; set; }
        public string KTypeID_ { get; set; }
        public string PDADiscount { get; set; }
        public string PDADistPrice { get; set; }
        public string PDAPrice { get; set; }
        public string PDAQty { get; set; }
        public string PTypeID_ { get; set; }
        public string PTypeName { get; set; }
        public string PackQty { get; set; }
        public string ParBarcode { get; set; }
        public string PreferenTotal { get; set; }
        public string STypeID_ { get; set; }
        public string SizeID { get; set; }
        public string SizeName { get; set; }
        public string StockQty { get; set; }
        public string UintName { get; set; }
        public string UintNum { get; set; }
        public string UintRate { get; set; }
        public string UnitID_ { get; set; }
        public string UsedType { get; set; }
    }

    /// <summary>
    /// Belrator_CusCard:实体类
    /// </summary>
    public class Belrator_CusCard
    {
        public string BillNumberID { get; set; }
        public string BTypeID { get; set; }
        public string Comment { get; set; }
        public string Date { get; set; }
        public string ETypeID { get; set; }
    }

    /// <summary>
    /// Belrator_CusCard_list:实体类
    /// </summary>
    public class Belrator_CusCard_list
    {
        /// <summary>
        /// No field here names the card, since Belrator_CusCard_list has no BillNumberID, so
        /// whoever holds a line must keep track of which card it belongs to.
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Num is an int and is 0 when unset, while Qty beside it is a string.
        /// </summary>
        public int Num { get; set; }
        public string PTypeID { get; set; }
        public string PTypeName { get; set; }
        public string Qty { get; set; }
        public string UnitID_ { get; set; }
        public string UnitName { get; set; }
    }
}
