using System;
using System.Text.RegularExpressions;

namespace DBUtility.Factory
{
    public class UrlAddValidateFrom
    {
        /// <summary>
        /// 把文本中的 \uXXXX 换成对应字符，其余原样
        /// </summary>
        public static string ConvertUSC2ToUnicode(string str)
        {
            return Regex.Replace(str, @"\\u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }
    }
}
