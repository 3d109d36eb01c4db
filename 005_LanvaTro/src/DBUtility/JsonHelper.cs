/*
 * JSON conversions through Newtonsoft.Json. Two instance methods turn a DataTable into a row array
 * or into a page object. The static members serialize any object or read one back, and the four
 * static serializers produce the same output.
 */
using System.Data;
using Newtonsoft.Json;

namespace DBUtility
{
    /// <summary>
    /// 表与对象转 JSON（后台页面的表格、手机接口的回复）
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        /// 行数组，如 [{"UserName":"a"}]
        /// </summary>
        public string ToJson(DataTable dt)
        {
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// 表格一页：{"Rows":[...],"Total":总行数}
        /// </summary>
        public string ToJson(DataTable dt, int total)
        {
            // Example: two rows out of 57 give {"Rows":[{...},{...}],"Total":57}. Total is passed
            // in, not counted from dt.
            return JsonConvert.SerializeObject(new { Rows = dt, Total = total });
        }

        public static string ObjectToJSON(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static string ObjectToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static string ReturnToone(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static string serializer(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T deserialize<T>(string json)
        {
            // Malformed JSON throws; the text "null" gives default(T).
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
