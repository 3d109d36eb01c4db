namespace LanvaTro.分销
{
    /// <summary>
    /// ERPA8Top82版本，价格类型及中间表同ERPV3II82
    /// </summary>
    public class ERPA8Top82
    {
        public static bool Belrator_PriceType_ERPV3II82()
        {
            return ERPV3II82.Belrator_PriceType_ERPV3II82();
        }
    }
}
