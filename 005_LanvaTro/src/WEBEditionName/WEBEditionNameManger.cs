namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Data access of the web back office. No edition's web pages query differently, so every
    /// edition gets the same implementation.
    /// </summary>
    public class WEBEditionNameManger
    {
        public static BaseWEBEditionName getPhoneInterfaceVersion(string EditionName)
        {
            return new BaseWEBEditionName();
        }
    }
}
