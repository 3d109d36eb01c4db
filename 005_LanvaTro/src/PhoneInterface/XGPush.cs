/*
 * Forwards a push notification to the service at the XGPushUrl app setting as one URL-encoded form
 * POST, and returns that service's reply decoded as UTF-8. A single shared instance is exposed
 * through GetInstance.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 推送: 每条通知以表单 POST 发到 appSettings "XGPushUrl" 指明的推送服务, 返回服务的答复
    /// </summary>
    public class XGPush
    {
        /// <summary>
        /// The class holds no fields, so every caller shares this one instance.
        /// </summary>
        private static readonly XGPush instance = new XGPush();

        public static XGPush GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 推给 LoginID 绑定的设备. arg5..arg10 为随通知带给手机的附加值 (调用方目前都传空), DeviceValue 与 Extra 取自接收人的记录.
        /// </summary>
        public string push(string LoginID, string EventType, string DbName, string EditionName, string arg5, string arg6, string arg7, string arg8, string arg9, string arg10, string DeviceValue, string Title, string Content, string Extra)
        {
            // Each argument is posted under a form field of the same name. A null value is kept in
            // the collection rather than dropped.
            NameValueCollection form = new NameValueCollection
            {
                { "LoginID", LoginID }, { "EventType", EventType }, { "DbName", DbName }, { "EditionName", EditionName },
                { "arg5", arg5 }, { "arg6", arg6 }, { "arg7", arg7 }, { "arg8", arg8 }, { "arg9", arg9 }, { "arg10", arg10 },
                { "DeviceValue", DeviceValue }, { "Title", Title }, { "Content", Content }, { "Extra", Extra }
            };
            using (WebClient client = new WebClient())
            {
                // UploadValues sends the form as application/x-www-form-urlencoded and throws a
                // WebException on network or HTTP errors. A missing XGPushUrl key gives a null
                // address, which throws ArgumentNullException.
                return Encoding.UTF8.GetString(client.UploadValues(ConfigurationManager.AppSettings["XGPushUrl"], "POST", form));
            }
        }
    }
}
