using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace LanvaTro
{
    public partial class Install
    {
        /// <summary>
        /// 注册服务器地址（appSettings键RegisterServer，如127.0.0.1:8731）
        /// </summary>
        private string RegisterServer
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["RegisterServer"]; }
        }

        /// <summary>
        /// 生成机器码
        /// </summary>
        private string GenerateId()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= (b + 1);
            }
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 主管端机器码（SQLInstallTable写入注册表的GUID）
        /// </summary>
        public string GetPCMACaddress()
        {
            return Registry.CurrentUser.OpenSubKey("Software\\WGUID\\WID").GetValue("GUID").ToString();
        }

        /// <summary>
        /// 订货端机器码
        /// </summary>
        public string GetDelarsPCMACaddress()
        {
            return Registry.CurrentUser.OpenSubKey("Software\\DealersWGUID\\WID").GetValue("GUID").ToString();
        }

        /// <summary>
        /// DES加密，sKey为8位密钥，返回大写十六进制
        /// </summary>
        public string MD5Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);
            byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        /// <summary>
        /// DES解密，MD5Encrypt的逆运算
        /// </summary>
        public string MD5Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                inputByteArray[x] = Convert.ToByte(pToDecrypt.Substring(x * 2, 2), 16);
            }
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
