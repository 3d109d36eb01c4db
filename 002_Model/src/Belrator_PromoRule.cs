/*
 * String-only entities for a promotion rule head and its lines. Every property is a string
 * auto-property, so a new object starts with all fields null. Under the rule in the summaries,
 * only the properties a caller assigns reach the SQL, and an assigned "" is not null, so it is
 * kept.
 */
namespace Model
{
    /// <summary>
    /// Belrator_PromoRule:实体类 (table Belrator_PromoRule). A null field is left out of the SQL.
    /// </summary>
    public class Belrator_PromoRule
    {
        public string BConfig { get; set; }
        public string BillCode { get; set; }
        public string BillNumberID { get; set; }
        public string Commet { get; set; }
        /// <summary>
        /// CreateDate, StartDate and EndDate, and the separate StartTime and EndTime, are text
        /// whose format is not checked here.
        /// </summary>
        public string CreateDate { get; set; }
        public string EConfig { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }
        public string Loginid { get; set; }
        public string PConfig { get; set; }
        public string PromoDayDetail { get; set; }
        public string PromoDays { get; set; }
        public string PromoName { get; set; }
        public string PromoPtypeQty { get; set; }
        public string PromoType { get; set; }
        public string SConfig { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string SumQty { get; set; }
        public string obligate2 { get; set; }
        public string obligate3 { get; set; }
        public string obligate4 { get; set; }
        public string obligate5 { get; set; }
        public string obligate6 { get; set; }
        public string xiwamaxtime { get; set; }
    }

    /// <summary>
    /// Belrator_PromoRule_list:实体类 (one line of a promotion rule). A null field is left out of the SQL.
    /// </summary>
    public class Belrator_PromoRule_list
    {
        /// <summary>
        /// Shares BillNumberID, Commet and obligate2 to obligate6 with Belrator_PromoRule; the
        /// other fields appear only on the line.
        /// </summary>
        public string BillNumberID { get; set; }
        public string BuyCoditionQty { get; set; }
        public string Commet { get; set; }
        public string GiftFullname { get; set; }
        /// <summary>
        /// GiftQty, BuyCoditionQty and PromoPrice are strings too, so any arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string GiftQty { get; set; }
        public string GiftUsercode { get; set; }
        public string Giftid { get; set; }
        public string PromoPrice { get; set; }
        public string obligate2 { get; set; }
        public string obligate3 { get; set; }
        public string obligate4 { get; set; }
        public string obligate5 { get; set; }
        public string obligate6 { get; set; }
    }
}
