namespace LanvaTro.服装
{
    /// <summary>
    /// 服装FZNetII66版本（含FZNetII64、FZNetII81）
    /// </summary>
    public class FZNetII66
    {
        /// <summary>
        /// 生成价格类型（同HHIITOPJ1011）
        /// </summary>
        public static bool Belrator_PriceType_FZNetII66()
        {
            return 辉煌.HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101();
        }
    }
}
