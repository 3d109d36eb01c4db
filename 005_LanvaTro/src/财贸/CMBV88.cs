namespace LanvaTro.财贸
{
    /// <summary>
    /// 财贸CMBV88版本
    /// </summary>
    public class CMBV88
    {
        /// <summary>
        /// 生成价格类型（同CMBV111）
        /// </summary>
        public static bool Belrator_PriceType_CMBV88()
        {
            return CMBV111.Belrator_PriceType_CMBV111();
        }
    }
}
