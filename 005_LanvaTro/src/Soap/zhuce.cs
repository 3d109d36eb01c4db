/*
 * Passes SOAP calls straight through to LineWay.QuerySoapWebService, with the same arguments and
 * the same result.
 */
using System.Collections;
using System.Xml;

namespace LanvaTro
{
    /// <summary>
    /// 注册服务调用，与LineWay同一SOAP调用
    /// </summary>
    public static class zhuce
    {
        public static XmlDocument QuerySoapWebService(string URL, string MethodName, Hashtable Pars)
        {
            return Renrevex.DBUtility.LineWay.QuerySoapWebService(URL, MethodName, Pars);
        }
    }
}
