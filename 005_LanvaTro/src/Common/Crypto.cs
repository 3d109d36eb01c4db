using System;

// DES helpers of the code-word check and of the encrypted replies (AndroidWebSevice.9.asmx.cs).
// Their key, IV and mode are not shipped with this build, so both throw; the check fails closed.
namespace Utils
{
    public static class Utility
    {
        public static string DESEncrypt(string key, string text)
        {
            throw new NotSupportedException("The code-word DES encoding (Utils.Utility.DESEncrypt) is not shipped with this build");
        }
    }
}

namespace EVTAVIA
{
    public static class DESCrypto
    {
        public static string Encrypt(object value)
        {
            throw new NotSupportedException("The reply DES encryption (DESCrypto) is not shipped with this build");
        }
    }
}
