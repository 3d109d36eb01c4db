using Newtonsoft.Json;

// DES helpers of the code-word check and of the encrypted replies (AndroidWebSevice.DailyAndTodayReports.asmx.cs), both through
// DBUtility.String.DESEncrypt: the check with the key its caller gives, the replies with the DESKey setting.
namespace Utils
{
    public static class Utility
    {
        public static string DESEncrypt(string key, string text)
        {
            return global::DBUtility.String.DESEncrypt.EncryptString(text, key);
        }
    }
}

namespace EVTAVIA
{
    public static class DESCrypto
    {
        /// <summary>A text as it is, any other value as its JSON, DES-encrypted with the DESKey setting.</summary>
        public static string Encrypt(object value)
        {
            return global::DBUtility.String.DESEncrypt.EncryptString(value as string ?? JsonConvert.SerializeObject(value));
        }
    }
}
