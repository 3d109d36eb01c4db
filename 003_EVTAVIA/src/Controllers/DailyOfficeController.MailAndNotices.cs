/*
 * Controller actions for mail contacts, bulk employee import, message notices and message
 * deletion, plus helpers that turn Chinese text into pinyin initials. Each action reads its input
 * from the query string or a JSON request body and builds a SQL string from it or passes it to a
 * data-layer call. It returns a ContentResult with an "OK" or "ERR" status. Exceptions are caught
 * and their message is returned as an "ERR" result. GetPYString calls GetPYChar once for each
 * non-ASCII character.
 */
using System.Web.Mvc;
using System.Data;
using ClassLibraryMD;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using System;
using System.Net.Mail;
using BLL;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        #region 邮箱管理
        /// <summary>
        /// 删除邮箱联系人
        /// </summary>
        public ActionResult DelMailList()
        {
            try
            {
                // Single quotes in EmployeeID are doubled and a closing quote is appended, so
                // TSQL.Mail_DelMailList must end just inside an opening quote. A missing
                // EmployeeID becomes an empty string.
                int cnt = global::DBUtility.DBManager.SQLDBManger.getDbHelper(DBName).ExcueNoQuery(string.Concat(TSQL.Mail_DelMailList, (Request["EmployeeID"] ?? "").Replace("'", "''"), "'"));
                // Success depends on rows affected, so zero matching contacts reports failure
                // rather than an error.
                if (cnt > 0)
                {
                    return ContentResult("OK", "删除成功");
                }
                else
                {
                    return ContentResult("ERR", "删除失败");
                }
            }
            catch (Exception ex)
            {
                return ContentResult("ERR", ex.Message);
            }
        }
        #endregion

        #region 批量导入人员
        public ActionResult ImportEmployee()
        {
            try
            {
                System.IO.StreamReader StrRdr = new System.IO.StreamReader(Request.InputStream);
                string txt = StrRdr.ReadToEnd();
                // The body must be a JSON object; if it has no "items" array, the loop below
                // throws and the catch returns ERR.
                JObject obj = (JObject)JsonConvert.DeserializeObject(txt);
                string str = "";
                // Joins each item's "value" with "|" and adds no trailing separator: items
                // [{value:"a"},{value:"b"}] give "a|b". An empty array passes "".
                for (int i = 0; i < obj["items"].Count(); i++)
                {
                    if (i == obj["items"].Count() - 1)
                    {
                        str += obj["items"][i]["value"];
                    }
                    else
                    {
                        str += obj["items"][i]["value"] + "|";
                    }
                }
                // Any result of 1 or more counts as success.
                if (global::DBUtility.WEBEditionName.WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).ImportEmployee(str, DBName) >= 1)
                {
                    return ContentResult("OK", "导入成功!");
                }
                else
                {
                    return ContentResult("ERR", "导入失败!");
                }
            }
            catch (Exception ex)
            {
                return ContentResult("ERR", ex.Message);
            }
        }
        #endregion

        #region 获取输入汉字的拼音
        /// <summary>
        ///  获取输入汉字的拼音
        /// </summary>
        /// <param name="str">要获取拼音的字符串</param>
        /// <returns>拼音(小写)</returns>
        public string GetPYString(string str)
        {
            string tempStr = "";
            string strTemp = str;
            // A null str throws here.
            for (int i = 0; i < strTemp.Length; i++)
            {
                char c = strTemp[i];
                // Printable ASCII from '!' to '~' is copied as is. A space (32) falls through to
                // GetPYChar, which yields "*", so "A b" becomes "A*b".
                if ((int)c >= 33 && (int)c <= 126)
                {//字母和符号原样保留   
                    tempStr += c.ToString();
                }
                else
                {//累加拼音声母  
                    tempStr = tempStr + GetPYChar(c.ToString());                
                }
            }
            return tempStr;
        }

        /// <summary>
        /// 取单个字符的拼音声母
        /// </summary>
        /// <param name="c">要转换的单个汉字</param>
        /// <returns>拼音声母</returns>
        public string GetPYChar(string c)
        {
            byte[] array = new byte[2];
            // Encodes with code page 936. ASCII and other single-byte results fail the length
            // check below.
            array = System.Text.Encoding.GetEncoding(936).GetBytes(c);
            if (array.Length < 2) return "*";
            // Combines the two bytes into one big-endian value, e.g. bytes 0xB0,0xA1 give 0xB0A1.
            int i = array[0] * 256 + array[1];
            // The thresholds ascend, so the first one the value falls below picks the letter.
            // 0xB0A1 is not below 0xB0A1 but is below 0xB0C5, so it returns "a".
            if (i < 0xB0A1) return "*";
            if (i < 0xB0C5) return "a";
            if (i < 0xB2C1) return "b";
            if (i < 0xB4EE) return "c";
            if (i < 0xB6EA) return "d";
            if (i < 0xB7A2) return "e";
            if (i < 0xB8C1) return "f";
            if (i < 0xB9FE) return "g";
            if (i < 0xBBF7) return "h";
            if (i < 0xBFA6) return "j";
            if (i < 0xC0AC) return "k";
            if (i < 0xC2E8) return "l";
            if (i < 0xC4C3) return "m";
            if (i < 0xC5B6) return "n";
            if (i < 0xC5BE) return "o";
            if (i < 0xC6DA) return "p";
            if (i < 0xC8BB) return "q";
            if (i < 0xC8F6) return "r";
            if (i < 0xCBFA) return "s";
            if (i < 0xCDDA) return "t";
            if (i < 0xCEF4) return "w";
            if (i < 0xD1B9) return "x";
            if (i < 0xD4D1) return "y";
            if (i < 0xD7FA) return "z";
            // Values at or above the last threshold map to "*".
            return "*";
        }
        #endregion

        #region 消息通知
        /// <summary>
        /// 消息通知
        /// </summary>
        public ViewResult NotificationMessage()
        {
            return View();
        }
        /// <summary>
        /// 获取通知消息
        /// EmployeeId：工号
        /// </summary>
        public ActionResult GetMessageNotice(int page, int pagesize)
        {
            try
            {               
                string sqlwhere = "";
                // bool.Parse throws on a missing or non-boolean isHaveBack, and the catch turns
                // that into ERR. When the value is true, sqlwhere stays empty.
                if (bool.Parse(Request.QueryString["isHaveBack"]) == false)
                {                    
                    string employeeId = (Request.QueryString["EmployeeID"] ?? "").Replace("'", "''");
                    // The filter drops MessageStatus 3 and 5 for this operator and appends a UNION
                    // ALL with the same filter over PORTAL_MESSAGE_RISKWARNINGMESSAGE. The query
                    // text must therefore end where a further AND condition can follow.
                    string[] msgss = new string[]{" and MessageStatus<>'3' and MessageStatus<>'5'and OperatorId='", employeeId, "' union all select * from PORTAL_MESSAGE_RISKWARNINGMESSAGE where MessageStatus<>'3' and MessageStatus<>'5' and OperatorId='", employeeId, "'" };
                    sqlwhere = string.Concat(msgss);
                }
                global::DBUtility.DbHelperSQL dbHelperSQl = global::DBUtility.DBManager.SQLDBManger.getDbHelper(DBName);
                string sql = TSQL.Mail_GetMessageNotice;
                // The page number, page size, login id and filter fill the query template. The
                // result is then cut to pagesize rows.
                DataTable dt = DBUtility.ClassLibrary.TableConvent.getTableByPage(dbHelperSQl.Query(SQLParam.SetCParam(pagesize, sqlwhere, page, LoginId, sql)), pagesize);
                AjaxTableResult<object> result = new AjaxTableResult<object>();
                result.dTable = dt;
                result.Result = true;
                // The total comes from a separate count query with the same filter, so it reflects
                // all pages, not just this one.
                result.Total = int.Parse(global::DBUtility.DBManager.SQLDBManger.getDbHelper(DBName).GetFirstCell(SQLParam.SetParam(TSQL.Mail_GetMessageNoticeCount, LoginId,sqlwhere)).ToString());
                return ContentResult("OK", ClassLibrary.BuilderResultString(result));
            }
            catch (Exception ex)
            {
                return ContentResult("ERR", ex.Message);
            }
        }
        #endregion

        #region 删除我的消息
        /// <summary>
        /// 删除消息
        /// </summary>
        public ActionResult DelMessage()
        {
            try
            {
                StreamReader StrRdr = new System.IO.StreamReader(Request.InputStream);
                string txt = StrRdr.ReadToEnd();
                JObject obj = (JObject)JsonConvert.DeserializeObject(txt);
                string str = "";
                // Each item is quoted with inner quotes doubled and joined with "|"; the last item
                // ends in ",". ["x","y"] gives "'x'|'y',".
                for (int i = 0; i < obj["items"].Count(); i++)
                {
                    if (i == obj["items"].Count() - 1)
                    {
                        str += "'" + obj["items"][i].ToString().Replace("'", "''") + "',";
                    }
                    else
                    {
                        str += "'" + obj["items"][i].ToString().Replace("'", "''") + "'|";
                    }
                }
                // The leading comma makes the list ",'x'|'y',", so each id is wrapped in commas
                // for the {0} slot of TSQL.Mail_DelMessage.
                str = "," + str;
                // Zero affected rows is reported as the message not existing.
                if (global::DBUtility.DBManager.SQLDBManger.getDbHelper(DBName).ExcueNoQuery(string.Format(TSQL.Mail_DelMessage, str)) > 0)
                {
                    return ContentResult("OK", "删除成功");
                }
                else
                {
                    return ContentResult("ERR", "删除失败,消息不存在");
                }
            }
            catch (Exception ex)
            {
                return ContentResult("ERR", ex.Message);
            }
        }
 #endregion
    }
}
