namespace LanvaTro.食品
{
    /// <summary>
    /// 食品FoodTopV81版本（含FoodTopV82/85/94、SYLSV90、QFBJII74/80/90）
    /// </summary>
    public class FoodTopV81
    {
        /// <summary>
        /// 生成价格类型（同HHIITOPJ1011）
        /// </summary>
        public static bool Belrator_PriceType_FoodTopV81()
        {
            return 辉煌.HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101();
        }
    }
}
