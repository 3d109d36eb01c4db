namespace LanvaTro.财贸
{
    /// <summary>
    /// 财贸CMBV111PLUSPLUS版本（含CMBV13、CMBNETV135、GMBV13），价格类型同CMBV111
    /// </summary>
    public class CMBV111PLUSPLUS
    {
        public static bool Belrator_PriceType_CMBV111()
        {
            return CMBV111.Belrator_PriceType_CMBV111();
        }
    }
}
