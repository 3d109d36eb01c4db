namespace LanvaTro.服装
{
    /// <summary>
    /// 服装FZSIIV54版本（含FZPJ55、FZSIIV30、FZBANV30）
    /// </summary>
    public class FZSIIV54
    {
        /// <summary>
        /// 生成价格类型（同HHIITOPJ1011）
        /// </summary>
        public static bool Belrator_PriceType_FZSIIV54()
        {
            return 辉煌.HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101();
        }
    }
}
