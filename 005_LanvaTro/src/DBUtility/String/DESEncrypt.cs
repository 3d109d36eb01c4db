using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DBUtility.String
{
    /// <summary>
    /// DES 加密：密钥与向量是 appSettings "DESKey" (或给定密钥) 的前 8 个字符
    /// </summary>
    public class DESEncrypt
    {
        /// <summary>
        /// 加密后转为 Base64
        /// </summary>
        public static string EncryptString(string Text)
        {
            return EncryptString(Text, ConfigurationManager.AppSettings["DESKey"] ?? throw new ConfigurationErrorsException("appSettings DESKey (the key the phone decrypts report fields with) is not set"));
        }

        /// <summary>
        /// 以 Key 的前 8 个字符为密钥与向量加密, 转为 Base64
        /// </summary>
        public static string EncryptString(string Text, string Key)
        {
            byte[] key = Encoding.ASCII.GetBytes(Key.Substring(0, 8));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = key, IV = key })
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] input = Encoding.UTF8.GetBytes(Text);
                    cs.Write(input, 0, input.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
