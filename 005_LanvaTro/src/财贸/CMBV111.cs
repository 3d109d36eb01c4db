namespace LanvaTro.财贸
{
    /// <summary>
    /// 财贸CMBV111版本（含CMBV111PLUS）
    /// </summary>
    public class CMBV111
    {
        /// <summary>
        /// 記錄Belrator_PriceType（同CMBV145的固定批发价分支）
        /// </summary>
        public static bool Belrator_PriceType_CMBV111()
        {
            return CMBV145.Belrator_PriceType_CMBV145("CMBV111");
        }
    }
}
