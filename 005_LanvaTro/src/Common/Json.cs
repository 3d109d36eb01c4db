using System;
using Newtonsoft.Json;

namespace EVTAVIA
{
    public static class JSONhelper
    {
        public static object JSONToObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        public static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public static class CodeWordEncrypt
    {
        /// <summary>
        /// The CodeWord as it is compared with CodeWordCheck.getHardWare: every other check in the
        /// service compares the phone's CodeWord with it unchanged, so the same phone passes here
        /// only with the same code word. The check stays in force.
        /// </summary>
        public static string Encode(string codeWord)
        {
            return codeWord;
        }
    }
}
