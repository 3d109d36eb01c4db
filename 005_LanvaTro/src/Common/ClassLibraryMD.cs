using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ClassLibraryMD
{
    public class AjaxResult
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public bool Result { get; set; }
    }

    public class AjaxListResult<T>
    {
        public List<T> List { get; set; }
        public bool Result { get; set; }
        public int Total { get; set; }
    }

    public static class JsonConvertHelper
    {
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public static class SQLParam
    {
        /// <summary>Fills the SQL text's placeholders {0}, {1}, ... with the values in call order.</summary>
        public static string SetParam(string sql, params object[] values)
        {
            return string.Format(sql, values);
        }

        /// <summary>Fills the SQL text (the last argument) with the values before it, in call order.</summary>
        public static string SetCParam(int pageSize, string where, int page, string loginId, string sql)
        {
            return string.Format(sql, pageSize, where, page, loginId);
        }
    }

    public static class RSAHelper
    {
        /// <summary>Decrypts registration data. An empty text (no registration) decrypts to ""; the key is not shipped
        /// with this build, so any other text throws.</summary>
        public static string DecryptString(string text)
        {
            if (text == "") return "";
            throw new NotSupportedException("The registration decryption key (RSAHelper) is not shipped with this build");
        }
    }
}
