namespace LanvaTro.辉煌
{
    /// <summary>
    /// 辉煌366系列81版本
    /// </summary>
    public class HH366系列81
    {
        /// <summary>
        /// 生成价格类型（同HHIITOPJ1011）
        /// </summary>
        public static bool Belrator_PriceType_HH366系列81()
        {
            return HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101();
        }
    }
}
