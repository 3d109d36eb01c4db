/*
 * Serves files from the site's upload folder and also holds a helper that maps a character to a
 * letter. downloadFileUrl maps ~/upload to a disk path and passes the requested fileName through
 * ResolveUploadPath, which rejects any path outside that folder. It then sends the file either as
 * raw bytes or as a named attachment, depending on whether an oldName parameter is given. Failures
 * come back as a serialized DocumentReturnResult. GetCharSpellCode shares no state with the
 * download path.
 */
namespace EVTAVIA.Controllers
{
    using BLL;
    using DBUtility.Factory;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Model;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Security;

    public partial class DailyOfficeController : BaseController
    {
        /// <summary>
        /// Encodes the input with code page 936 and returns one upper-case letter chosen by the
        /// range its first two bytes fall in. Only those two bytes are read. I, U and V are never
        /// returned, and a value outside every range gives "*".
        /// </summary>
        private static string GetCharSpellCode(string CnChar)
        {
            long iCnChar;
            byte[] ZW = Encoding.GetEncoding(936).GetBytes(CnChar);
            // A single-byte encoding skips the range table and returns whatever
            // UrlAddValidateFrom.ConvertUSC2ToUnicode gives for the input.
            if (ZW.Length == 1)
            {
                string convertUSC2ToUnicode = UrlAddValidateFrom.ConvertUSC2ToUnicode(CnChar);
                return convertUSC2ToUnicode;
            }
            else
            {
                int i1 = ZW[0];
                int i2 = ZW[1];
                // The ranges are contiguous from 45217 to 55289 and are tested in ascending order.
                // For example, bytes 0xB0 and 0xA1 give 176*256+161 = 45217, the first range's
                // lower bound, so "A" is returned.
                iCnChar = (long)((long)(i1 * 256) + (long)i2);
                if ((iCnChar >= 45217L) && (iCnChar <= 45252L))
                {
                    return "A";
                }
                else if ((iCnChar >= 45253L) && (iCnChar <= 45760L))
                {
                    return "B";
                }
                else if ((iCnChar >= 45761L) && (iCnChar <= 46317L))
                {
                    return "C";
                }
                else if ((iCnChar >= 46318L) && (iCnChar <= 46825L))
                {
                    return "D";
                }
                else if ((iCnChar >= 46826L) && (iCnChar <= 47009L))
                {
                    return "E";
                }
                else if ((iCnChar >= 47010L) && (iCnChar <= 47296L))
                {
                    return "F";
                }
                else if ((iCnChar >= 47297L) && (iCnChar <= 47613L))
                {
                    return "G";
                }
                else if ((iCnChar >= 47614L) && (iCnChar <= 48118L))
                {
                    return "H";
                }
                else if ((iCnChar >= 48119L) && (iCnChar <= 49061L))
                {
                    return "J";
                }
                else if ((iCnChar >= 49062L) && (iCnChar <= 49323L))
                {
                    return "K";
                }
                else if ((iCnChar >= 49324L) && (iCnChar <= 49895L))
                {
                    return "L";
                }
                else if ((iCnChar >= 49896L) && (iCnChar <= 50370L))
                {
                    return "M";
                }
                else if ((iCnChar >= 50371L) && (iCnChar <= 50613L))
                {
                    return "N";
                }
                else if ((iCnChar >= 50614L) && (iCnChar <= 50621L))
                {
                    return "O";
                }
                else if ((iCnChar >= 50622L) && (iCnChar <= 50905L))
                {
                    return "P";
                }
                else if ((iCnChar >= 50906L) && (iCnChar <= 51386L))
                {
                    return "Q";
                }
                else if ((iCnChar >= 51387L) && (iCnChar <= 51445L))
                {
                    return "R";
                }
                else if ((iCnChar >= 51446L) && (iCnChar <= 52217L))
                {
                    return "S";
                }
                else if ((iCnChar >= 52218L) && (iCnChar <= 52697L))
                {
                    return "T";
                }
                else if ((iCnChar >= 52698L) && (iCnChar <= 52979L))
                {
                    return "W";
                }
                else if ((iCnChar >= 52980L) && (iCnChar <= 53688L))
                {
                    return "X";
                }
                else if ((iCnChar >= 53689L) && (iCnChar <= 54480L))
                {
                    return "Y";
                }
                else if ((iCnChar >= 54481L) && (iCnChar <= 55289L))
                {
                    return "Z";
                }
                else return "*";
            }
        }

        /// <summary>
        /// Returns the absolute path of fileName under basePath, or throws
        /// UnauthorizedAccessException when the result would land outside basePath.
        /// </summary>
        private static string ResolveUploadPath(string basePath, string fileName)
        {
            // The root is normalized to end in exactly one separator, so a sibling folder such as
            // "upload2" cannot pass the prefix test meant for "upload".
            string root = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments, so the check below sees where the path really
            // points.
            string fullPath = Path.GetFullPath(basePath + "//" + fileName);
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Access to the requested file is denied.");
            }
            return fullPath;
        }

        public ActionResult downloadFileUrl()
        {
            DocumentReturnResult<object> result = new DocumentReturnResult<object>();
            try
            {
                string strFilePath = System.Web.HttpContext.Current.Server.MapPath("~/upload");
                string fileName = Request.Params["fileName"];
                // With no oldName, the file is written as bare bytes. With one, it is sent as an
                // attachment under that name.
                if (Request.Params["oldName"] == "" || Request.Params["oldName"] == null)
                {
                    FileStream fs = new FileStream(ResolveUploadPath(strFilePath, fileName), System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
                    StreamReader sr = new StreamReader(fs, Encoding.Default);
                    // The whole file is loaded into memory by a single Read of fs.Length bytes, so
                    // its size must fit in an Int32.
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (Int32)fs.Length);
                    Response.Clear();
                    Response.BufferOutput = true;
                    // This branch sets no content type or file name header.
                    Response.OutputStream.Write(bytes, 0, bytes.Length);
                    Response.End();
                    fs.Close();
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(ResolveUploadPath(strFilePath, fileName));
                    Response.Clear();
                    Response.ClearContent();
                    Response.Buffer = true;
                    Response.ContentType = "application/octet-stream";
                    // fileName locates the file on disk, while oldName only sets the name the
                    // browser offers when saving.
                    Response.AddHeader("Content-Disposition", string.Format("attachment;filename= {0}", Request.Params["oldName"]));
                    Response.AddHeader("Content-Length", fileInfo.Length.ToString());
                    Response.WriteFile(fileInfo.FullName);
                    Response.End();
                }
                result.success = true;
                result.error = null;
                // Json wraps text that is already serialized, so the client receives a JSON string
                // holding the object's text.
                return Json(JsonConvert.SerializeObject(result));
            }
            catch (Exception ex)
            {
                // Errors such as a missing file or a rejected path are reported here with the
                // exception message.
                result.success = false;
                result.error = ex.Message;
                return Json(JsonConvert.SerializeObject(result));
            }
        }
    }
}
