/*
 * Calls a SOAP 1.1 web method by hand. It builds the envelope as text, posts it, and then pulls
 * out the inner XML of the method's Result element from the reply, wrapping that XML in a new root
 * element.
 */
using System.Collections;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace Renrevex.DBUtility
{
    /// <summary>
    /// 调用WebService（SOAP 1.1，命名空间http://tempuri.org/）
    /// </summary>
    public static class LineWay
    {
        /// <summary>
        /// POST一个SOAP请求，返回根节点为root、子节点为方法结果内容的XmlDocument
        /// </summary>
        public static XmlDocument QuerySoapWebService(string URL, string MethodName, Hashtable Pars)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // SOAP 1.1 expects the SOAPAction header value in quotes; here it is the tempuri
            // namespace plus the method name.
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/" + MethodName + "\"");
            StringBuilder body = new StringBuilder();
            body.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>");
            body.Append("<" + MethodName + " xmlns=\"http://tempuri.org/\">");
            foreach (DictionaryEntry p in Pars)
            {
                // Values are XML-escaped, but keys are written as element names as given. A null
                // value throws at ToString. Hashtable order is not fixed, so the element order can
                // vary between calls.
                body.Append("<" + p.Key + ">" + SecurityElement.Escape(p.Value.ToString()) + "</" + p.Key + ">");
            }
            body.Append("</" + MethodName + "></soap:Body></soap:Envelope>");
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());
            // ContentLength is the UTF-8 byte count, which differs from the character count for
            // non-ASCII text.
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            XmlDocument doc = new XmlDocument();
            using (WebResponse response = request.GetResponse())
            {
                // GetResponse throws a WebException for an HTTP error status, which includes a
                // SOAP fault returned as 500.
                doc.Load(response.GetResponseStream());
            }
            XmlDocument result = new XmlDocument();
            // For MethodName "Check" this reads the first CheckResult element. When there is none,
            // the indexer returns null and InnerXml throws. A plain-text result wrapped in root
            // becomes its text content.
            result.LoadXml("<root>" + doc.GetElementsByTagName(MethodName + "Result", "http://tempuri.org/")[0].InnerXml + "</root>");
            return result;
        }
    }
}
