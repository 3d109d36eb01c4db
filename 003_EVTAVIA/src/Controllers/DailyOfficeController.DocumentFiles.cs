/*
 * Serves the document area: it returns a stored file's text, streams several uploaded files as one
 * zip, and deletes document rows from documentInfo and documentPermission. Incoming relative paths
 * are joined to the mapped UploadVedioPath folder through ResolveUploadPath before any disk
 * access. Each action catches every exception and returns a DocumentReturnResult with success
 * false and the exception text. ReadFile, FillString, EscapeSql and isDirOrFile are helpers, and
 * MailList passes the mdUser table to its view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;

using System.Net.Mail;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility.DBManager;

namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {

        /// <summary>
        /// 根据filePath获取文件地址
        /// </summary>
        /// <returns></returns>
        public ActionResult getContentUrl()
        {
            // The error shape is returned only from the catch. A successful call returns a
            // FileContentResult instead, so clients must handle both JSON shapes.
            DocumentReturnResult<Object> res = new DocumentReturnResult<Object>();

            try
            {
                StreamReader streamReader = new StreamReader(Request.InputStream);
                string json = streamReader.ReadToEnd();
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(json);

                // A body without a "url" key makes the indexer return null, so ToString throws and
                // the catch reports it.
                string documentPath = ResolveUploadPath(Server.MapPath(UploadVedioPath), jsonObject["url"].ToString());



                // ReadFile decodes the bytes as UTF-8, and its exceptions, such as a missing file,
                // land in the catch below.
                string content = ReadFile(documentPath);

                FileContentResult<Object> fcr = new FileContentResult<object>();

                fcr.Result = content;

                return Json(fcr);
            }
            catch (Exception e)
            {

                res.success = false;
                res.error = e.ToString();

                return Json(res);
            }

        }

        /// <summary>
        /// 获取下载压缩包的地址
        /// </summary>
        /// <returns></returns>
        public ActionResult downloadMultipleUrl()
        {
            DocumentReturnResult<Object> res = new DocumentReturnResult<Object>();

            try
            {

                string uploadPath = Server.MapPath(UploadVedioPath);

                string fileFloderName, docPath, filesPath;

                string[] filePaths, fileNames;

                List<string> temporaryFile = new List<string>();

                bool isSuccess;

                // The zip is named after the current time down to the second, for example
                // 20230115093000.zip, and is created inside the upload folder itself.
                fileFloderName = uploadPath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";

                docPath = Request.Form["docPath"].ToString();

                filesPath = Request.Form["filesPath"].ToString();

                filePaths = docPath.Split('|');
                fileNames = filesPath.Split('|');
                // The loop counts the docPath parts but reads the filesPath parts, so filesPath
                // needs at least as many '|' separated entries. Otherwise the index throws and the
                // catch returns the error JSON. The docPath entries are used only for this count.
                for (int i = 0; i < filePaths.Length; i++)
                {

                    temporaryFile.Add(ResolveUploadPath(uploadPath, fileNames[i]));
                }

                isSuccess = zip.CompressMulti(temporaryFile, fileFloderName);

                FileInfo temporaryZipFile;

                temporaryZipFile = new FileInfo(fileFloderName);

                // Headers are cleared and buffering is turned off so the zip goes straight to the
                // client with its own content type, name and length.
                Response.Clear();

                Response.ClearHeaders();

                Response.Buffer = false;

                Response.ContentType = "application/x-zip-compressed";

                Response.AddHeader("Content-Disposition","attachment;fileName=" + HttpUtility.UrlEncode(temporaryZipFile.Name, Encoding.UTF8));

                Response.AddHeader("Content-Length", temporaryZipFile.Length.ToString());

                Response.WriteFile(temporaryZipFile.FullName);

                // The flush has to finish before the delete below. The temporary zip is removed
                // only after it has been written to the client.
                Response.Flush();

                FileInfo file = new FileInfo(fileFloderName);

                file.Delete();

                // The body has already been written to Response, so an empty result stops MVC from
                // adding anything after it.
                return new EmptyResult();

            }
            catch (Exception e)
            {

                res.success = false;
                res.error = e.ToString();

                return Json(res);
            }
        }

        /// <summary>
        /// 初始化文件名
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String FillString(String str)
        {

            // Pads short strings with leading asterisks to six characters, so "42" becomes
            // "****42". Strings of length 0 or of six or more are returned unchanged, and a null
            // str throws.
            int length = str.Length;
            switch (length)
            {
                case 1:
                    return "*****" + str;
                case 2:
                    return "****" + str;
                case 3:
                    return "***" + str;
                case 4:
                    return "**" + str;
                case 5:
                    return "*" + str;
                case 6:
                    return str;
                default:
                    return str;
            }
        }

        ///1 统一读文件方法
        /// <summary>
        /// 统一读文件方法
        /// </summary>
        /// <param name="fileName">文件路径及文件名</param>
        /// <returns></returns>
        public String ReadFile(String fileName)
        {
            // Reads in 1024-byte chunks and decodes each chunk as UTF-8 on its own. For example, a
            // 2500-byte file is read as 1024, 1024 and 452 bytes.
            StringBuilder sb = new StringBuilder();

            // OpenRead runs outside the try, so if opening fails there is nothing to close and the
            // exception goes to the caller.
            FileStream fs = System.IO.File.OpenRead(fileName);

            try
            {
                long fileLength = fs.Length;//获取文件长度
                int size = 1024;//每次读取的字节数
                int start = 0;//读取的起始位置
                int length = 0;//读取结果存放的位置
                byte[] bytes = null;

                // fileLength counts the bytes still unread and start is the next read offset. Both
                // move by the byte count actually read.
                while (fileLength > 0)
                {
                    bytes = new byte[size];//用来临时存放读取的内容
                    char[] chars = new char[size];//存放解码的内容

                    fs.Position = start;

                    length = size;
                    if (fileLength < size)
                    {
                        length = fs.Read(bytes, 0, (int)fileLength);
                    }
                    else
                    {
                        length = fs.Read(bytes, 0, size);
                    }
                    // A zero-byte read ends the loop even if fileLength is still positive, for
                    // example when the file shrinks while it is being read.
                    if (length == 0)
                    {
                        break;
                    }
                    start += length;
                    fileLength -= length;
                    sb.Append(System.Text.Encoding.UTF8.GetString(bytes, 0, length));
                }
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// 用来删除客户端上传的视频
        /// </summary>
        /// <returns></returns>
        public ActionResult removeUrl()
        {
            DocumentReturnResult<Object> res = new DocumentReturnResult<Object>();

            try
            {

                StreamReader streamReader = new StreamReader(Request.InputStream);
                string json = streamReader.ReadToEnd();
                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(json);

                // Expects "deleteFile" to be an array of objects with url, docType and type
                // fields. Their statements are collected into one batch.
                JToken documentArrj = jsonObject["deleteFile"];

                StringBuilder sqlLine = new StringBuilder();


                foreach (JToken documentObj in documentArrj)
                {

                    String sourcePath = documentObj["url"].ToString();
                    String docType = documentObj["docType"].ToString();
                    // Entries whose type is "Directory" delete only the documentInfo row that
                    // matches their url.
                    if ("Directory".Equals(documentObj["type"].ToString()))
                    {
                        sqlLine.Append("DELETE FROM documentInfo WHERE url = '" + EscapeSql(sourcePath) + "';");
                    }
                    else
                    {
                        // If any entry's url still has a documentPermission row, the action
                        // returns the plain string "deleteReferenced" at once. None of the
                        // statements collected so far are executed.
                        if ((int)SQLDBManger.getDbHelper(DBName).GetFirstCell("SELECT COUNT(*) FROM documentPermission WHERE documentId = '" + EscapeSql(sourcePath) + "'") > 0)
                        {
                            return Json("deleteReferenced");
                        }
                        else
                        {
                            sqlLine.Append("DELETE FROM documentPermission WHERE documentId = '" + EscapeSql(sourcePath) + "';");
                            // This removes the documentInfo rows whose parentId equals the entry's
                            // docType, not a row keyed by the url.
                            sqlLine.Append("DELETE FROM documentInfo WHERE parentId = '" + EscapeSql(docType) + "';");
                        }
                    }
                }

                // The whole batch runs in one call, and success means more than zero rows were
                // affected in total.
                if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sqlLine.ToString()) > 0)
                {
                    res.success = true;
                    res.error = null;
                    return Json(res);
                }
                else
                {
                    res.success = false;
                    res.error = "删除失败";
                    return Json(res);
                }
            }
            catch (Exception e)
            {
                res.success = false;
                res.error = e.ToString();

                return Json(res);
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a quoted T-SQL literal, so
            // O'Neil becomes O''Neil. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断文件或者目录是否存在
        /// </summary>
        /// <param name="sSourcePath">文件或者目录路径</param>
        /// <returns>都不存在时返回ERROR</returns>
        public string isDirOrFile(String sSourcePath)
        {
            // The directory check runs first, so a path that exists as a directory is reported as
            // "Directory". "ERROR" means the path is neither a directory nor a file.
            if (Directory.Exists(sSourcePath))
            {
                return "Directory";
            }

            if (System.IO.File.Exists(sSourcePath))
            {
                return "File";


            }

            return "ERROR";
        }

        public ViewResult MailList()
        {
            // Loads every column of every mdUser row from the database named by DBName.
            DataTable tb = SQLDBManger.getDbHelper(DBName).Query("select * from mdUser").Tables[0];
            // ViewBag.MailList is set only when rows exist. With an empty table the view sees it
            // as null.
            if (tb.Rows.Count > 0)
            {
                ViewBag.MailList = DataToJson.ToJson(tb);

            }

            return View();

        }
    }
}
