namespace LanvaTro.辉煌
{
    /// <summary>
    /// 辉煌II/Top版本（HHIIOrTop系列）
    /// </summary>
    public class HHIITOPJ1011
    {
        /// <summary>
        /// 生成价格类型（同HH2008V60）
        /// </summary>
        public static bool Belrator_PriceType_HHIIOrTop101()
        {
            return HH2008V60.Belrator_PriceType_HH2008V60();
        }
    }
}
