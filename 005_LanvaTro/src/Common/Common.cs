/*
 * Lenient parsers with defaults chosen by the caller, the success and failure messages the base
 * controller returns, and thin Json.NET wrappers.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Common
{
    public static class CommonTime
    {
        public static int IntTryParse(object value, int defaultValue)
        {
            int i;
            // DBNull.Value turns into "" and fails to parse, so both null and DBNull give
            // defaultValue.
            return value != null && int.TryParse(value.ToString(), out i) ? i : defaultValue;
        }

        public static double DoubleTryParse(object value, double defaultValue)
        {
            double d;
            return value != null && double.TryParse(value.ToString(), out d) ? d : defaultValue;
        }

        public static string StringTryParse(object value, string defaultValue)
        {
            // Unlike IntTryParse, a DBNull value gives defaultValue here without any parsing.
            return value == null || value == DBNull.Value ? defaultValue : value.ToString();
        }
    }

    public static class Constant
    {
        public const string SuncessMessage = "操作成功";
        /// <summary>
        /// SuccessMessage and FailMessage in BaseController return these two texts.
        /// </summary>
        public const string FailMessage = "操作失败";
    }

    public static class JsonHelper
    {
        public static T ConvertToT<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string GetJsonString(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public static class Security
    {
        /// <summary>The value of the named member of a JSON object.</summary>
        public static object JsonDecode(JToken token, string name)
        {
            // For a JObject, a missing name gives null rather than throwing.
            return token[name];
        }
    }
}
