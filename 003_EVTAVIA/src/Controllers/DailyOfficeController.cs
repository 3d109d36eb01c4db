/*
 * Handles document-management requests for an MVC front end: a page view, a JSON list of the
 * documents under a path, and folder creation. Both JSON actions read the raw request body as a
 * JSON object and split a slash-separated path. They pass pieces of that path to a data layer
 * picked by EditionName and DBName. Replies are JSON text built with Json.NET. A static helper
 * builds a string by joining per-character codes.
 */
using System;
using System.Web;
using System.IO;

using System.Web.Script.Serialization;
using System.Data;
using System.Text;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;
using System.IO.Compression;

namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        DBUtility.JsonHelper DataToJson = new DBUtility.JsonHelper();
        global::DBUtility.ZipUtils zip = new global::DBUtility.ZipUtils();
        public DailyOfficeController()
        {
        }
        /// <summary>
        /// 加载文档首页
        /// </summary>
        /// <returns>文档首页</returns>
        public ActionResult DocumentManagement()
        {
            return View();
        }
        /// <summary>
        /// 根据key获取文件列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetDocumentList()
        {
            StreamReader streamReader = new StreamReader(Request.InputStream);
            string requestStr = streamReader.ReadToEnd();
            JObject jo = (JObject)JsonConvert.DeserializeObject(requestStr);
            // Expects a "url" field in the body; its last slash-separated segment becomes the
            // lookup key, so "a/b" gives src "b".
            string url = jo["url"].ToString();
            string[] strs = url.Split('/');
            string src = strs[strs.Length - 1];
            string newSrc = "Public";
            // A url of zero or one character sends "Public/" as the second argument. Any longer
            // url sends the segment count as text, so "a/b" sends "2".
            if (jo["url"].ToString().Length <= 1)
            {
                newSrc = "Public/";
            }
            else
            {
                int a = strs.Length;
                newSrc = a.ToString();
            }
            DocumentList list = new DocumentList();

            DataTable dt = global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetDocumentList(src, newSrc, DBName);
            // Renumbers the id column from 1 in row order, replacing whatever ids the query
            // returned, so the client always gets ids 1 to n. The returned table must have an id
            // column.
            int id = 1;
            foreach (DataRow row in dt.Rows)
            {
                row["id"] = id;
                id += 1;
            }
            list.DocTable = dt;
            return Content(JsonConvert.SerializeObject(list));
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <returns></returns>
        public ActionResult createFolderUrl()
        {
            try
            {
                DocumentReturnResult<Object> res = new DocumentReturnResult<Object>();

                StreamReader sr = new StreamReader(Request.InputStream);
                string request = sr.ReadToEnd();
                JObject joreques = (JObject)JsonConvert.DeserializeObject(request);
                // The whole path is kept, so "abc/def" gives dips holding "abc" and "def".
                string srcip = joreques["srcip"].ToString();
                string[] dips = srcip.Split('/');
                string dip = "";
                var listDocumentSrc = new DataTable();
                // A one-segment path is looked up as "Public/" plus that name at level 0. A deeper
                // path looks up only its last segment, at level segment count minus one, so
                // "abc/def" looks up "def" at level 1.
                if (dips.Length == 1)
                {
                    Int32 a = dips.Length;
                    dip = "Public/" + dips[a - 1];
                    listDocumentSrc = global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetDocumentBySrc("PublicTree", "", dip, Convert.ToUInt32(a - 1), DBName);
                }
                else
                {
                    dip = "Public";
                    listDocumentSrc = global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetDocumentBySrc("PublicTree", "", dips[dips.Length - 1], Convert.ToUInt32(dips.Length - 1), DBName);
                }

                // Only the first matching row is used; an empty result throws here and ends in the
                // catch below.
                string qiujisrc = listDocumentSrc.Rows[0]["DocSrc"].ToString() + "/" + listDocumentSrc.Rows[0]["DocAlias"].ToString();
                string description = listDocumentSrc.Rows[0]["DocDescription"].ToString();
                // The new folder goes one level below the row found: DocClass 2 gives level 3, and
                // its name is built by FillString from 1000003.
                int jicengshu = Convert.ToInt32(listDocumentSrc.Rows[0]["DocClass"].ToString()) + 1;
                int jicengshu1 = Convert.ToInt32(listDocumentSrc.Rows[0]["DocClass"].ToString()) + 1000001;
                string name = FillString(jicengshu1.ToString());
                string QSfile = global::DBUtility.WEBEditionName.ChineseList.GetChars(dips[dips.Length - 1]);
                if (jicengshu.ToString() == "1000000")
                {
                    name = FillString(jicengshu1.ToString());
                }
                // The new entry takes the parent's description, the login id, the last path
                // segment as its name and QSfile derived from that segment. A returned count above
                // zero counts as success.
                if (global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).NewDocumentClassOrFiles("PublicTree", name, description, "", LoginId, "", 10, "", jicengshu, dips[dips.Length - 1], QSfile, DBName) > 0)
                {
                    res.success = true;
                    res.error = null;
                    return Content(JsonConvert.SerializeObject(res));
                }
                else
                {
                    res.success = false;
                    res.error = "创建文件夹失败";
                    return Content(JsonConvert.SerializeObject(res));
                }
            }
            catch (Exception ex)
            {
                // On any exception the reply is only the message serialized as a JSON string, not
                // a result object, so a client must handle both reply shapes.
                return Content(JsonConvert.SerializeObject(ex.Message));
            }
        }

        /// <summary>
        /// 取得汉字首写字母的方法    
        /// </summary>
        /// <param name="CnStr">要转换的汉字字符串</param>
        /// <returns>转化完毕的汉字拼音</returns>
        public static string GetSpellCode(string CnStr)
        {
            string strTemp = "";
            int iLen = CnStr.Length;
            int i = 0;
            // Each character is converted on its own and appended in order, so an empty input
            // returns an empty string.
            for (i = 0; i <= iLen - 1; i++)
            {
                strTemp += GetCharSpellCode(CnStr.Substring(i, 1));
            }
            return strTemp;
        }
    }
}
