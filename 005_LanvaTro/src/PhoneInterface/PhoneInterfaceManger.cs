namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 按版本取手机接口的数据访问
    /// </summary>
    public abstract class PhoneInterfaceManger
    {
        /// <summary>
        /// 取版本对应的手机接口: every edition is served by BasePhoneInterface
        /// </summary>
        public static BasePhoneInterface getPhoneInterfaceVersion(string EditionName)
        {
            return new BasePhoneInterface();
        }

        /// <summary>
        /// 盘点是不是有进行中的盘点
        /// </summary>
        public abstract bool StockPDState(string DbName, string KTypeID_, string Time);
    }
}
