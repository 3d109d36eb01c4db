/*
 * Chooses the phone-interface data access for an edition name: exact name matches pick
 * HHPhoneInterface or CMBPhoneInterface, and every other name gets BasePhoneInterface. The
 * abstract StockPDState is the stock-count check that derived classes supply.
 */
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 按版本取手机接口的数据访问
    /// </summary>
    public abstract class PhoneInterfaceManger
    {
        /// <summary>
        /// 取版本对应的手机接口: BasePhoneInterface for every edition, but the HH (互恒) and CMB (财贸) editions whose
        /// archive columns and approval tables differ.
        /// </summary>
        public static BasePhoneInterface getPhoneInterfaceVersion(string EditionName)
        {
            // Matching is exact and case-sensitive. A null EditionName matches no case and falls
            // through to the base class.
            switch (EditionName)
            {
                case "HHIIOrTop100":
                case "HHIIOrTop101":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHPuJI916":
                case "HHPuJI120":
                    return new HHPhoneInterface();
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    return new CMBPhoneInterface();
            }
            // Any name not listed above comes here, including GMBV148, which FillEdition in
            // UpdateWltDatabase does treat as a CMB edition.
            return new BasePhoneInterface();
        }

        /// <summary>
        /// 盘点是不是有进行中的盘点
        /// </summary>
        public abstract bool StockPDState(string DbName, string KTypeID_, string Time);
    }
}
