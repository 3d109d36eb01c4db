/*
 * Reads a JSON body from the request, builds one batch of SQL text out of StringTable fragments
 * and the posted values, and runs that batch against the database named by DBName. If the batch
 * affects any rows, the method looks up push targets for the notice and sends each one a
 * notification. A saveType of "16001" reuses the posted noticeNum, and any other value generates a
 * new one. Every posted or session value goes through EscapeSqlText before it is joined into the
 * SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.IO;
using System.Text;
using BLL.Interface;
using DBUtility.DBManager;
using DBUtility.PhoneInterface;
using DBUtility.WEBEditionName;
using Singletons;
namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        /// <summary>
        /// 公告通知
        /// </summary>
        public ActionResult SaveMessage()
        {
            // Malformed JSON, a missing key, a non-boolean flag or a database error all end in the
            // catch, which returns flag false.
            try
            {
                StreamReader reader = new StreamReader(Request.InputStream);
                string contentStr = reader.ReadToEnd();
                // The cast requires the body to be a JSON object, so a top-level array or scalar
                // throws here.
                Newtonsoft.Json.Linq.JObject job = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(contentStr);

                System.Text.StringBuilder sbsql = new System.Text.StringBuilder();
                // toId collects one value per recipient, each followed by a comma, for example
                // "A,B,", and the trailing comma is cut off later.
                string noticeNum = string.Empty, strTitle = string.Empty, id = string.Empty, toId = string.Empty;
                bool flag = false;

                #region 公告
                // This branch keys every fragment on the client-supplied noticeNum instead of
                // generating a new id.
                if (job.GetValue("saveType").ToString() == "16001")
                {
                    noticeNum = job.GetValue("noticeNum").ToString();
                    strTitle = job.GetValue("strTitle").ToString();
                    id = job.GetValue("id").ToString();
                    flag = false;

                    // This fragment is appended ahead of the per-recipient fragments, so it comes
                    // first in the executed batch.
                    sbsql.Append(StringTable.GetString(28295) + EscapeSqlText(job.GetValue("noticeNum")) + StringTable.GetString(22355));

                    foreach (Newtonsoft.Json.Linq.JToken jt in job.GetValue("names"))
                    {
                        // flag notes whether the logged-in user is already among the names, which
                        // keeps the self-add block below from adding them a second time.
                        if (LoginId == jt["UserId"].ToString())
                        {
                            flag = true;
                        }
                        toId = toId + jt[StringTable.GetString(28432)] + ',';
                        sbsql.Append(StringTable.GetString(28451) + EscapeSqlText(job.GetValue("noticeNum")) + StringTable.GetString(25610) + EscapeSqlText(jt["UserId"]) + StringTable.GetString(25610) + EscapeSqlText(jt[StringTable.GetString(28432)]) + StringTable.GetString(28605));
                    }

                    // The value must be a JSON boolean for this cast. The current user is added as
                    // a recipient only when they are not already listed.
                    if ((bool)job.GetValue(StringTable.GetString(28612)) && !flag)
                    {
                        toId = toId + LoginName + ',';
                        sbsql.Append(StringTable.GetString(28451) + EscapeSqlText(job.GetValue("noticeNum")) + StringTable.GetString(25610) + EscapeSqlText(LoginId) + StringTable.GetString(25610) + EscapeSqlText(LoginName) + StringTable.GetString(28605));
                    }

                    // Substring removes the trailing comma. If toId is empty (no names and no
                    // self-add), Length - 1 is -1, so it throws and the catch returns failure.
                    sbsql.Append(StringTable.GetString(28631) + EscapeSqlText(job.GetValue("strTitle")) + StringTable.GetString(28724) + EscapeSqlText(job.GetValue("id")) + StringTable.GetString(28747) + DateTime.Now.ToString(StringTable.GetString(2025)) + StringTable.GetString(28764) + EscapeSqlText(LoginName) + StringTable.GetString(28797) + EscapeSqlText(LoginId) + StringTable.GetString(28826) + EscapeSqlText(toId.Substring(0, toId.Length - 1)) + StringTable.GetString(28855) + EscapeSqlText(job.GetValue("noticeNum")) + StringTable.GetString(22355));
                }
                else
                {
                    // The generated id is used in every fragment below and in the later push
                    // lookup.
                    noticeNum = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GenerateId();
                    strTitle = job.GetValue("strTitle").ToString();
                    id = job.GetValue("id").ToString();
                    // Each element of names is read through an untyped enumerator and cast back to
                    // a JToken.
                    System.Collections.IEnumerator jenum = job.GetValue("names").ToArray().GetEnumerator();
                    while (jenum.MoveNext())
                    {
                        Newtonsoft.Json.Linq.JToken jt = (Newtonsoft.Json.Linq.JToken)jenum.Current;
                        toId = toId + jt[StringTable.GetString(28432)] + ',';
                        sbsql.Append(StringTable.GetString(28451) + EscapeSqlText(noticeNum) + StringTable.GetString(25610) + EscapeSqlText(jt["UserId"]) + StringTable.GetString(25610) + EscapeSqlText(jt[StringTable.GetString(28432)]) + StringTable.GetString(28605));
                    }

                    // Unlike the "16001" branch, this block does not check whether the current
                    // user is already in names, so they can appear twice.
                    if ((bool)job.GetValue(StringTable.GetString(28612)))
                    {
                        toId = toId + LoginName + ',';
                        sbsql.Append(StringTable.GetString(28451) + EscapeSqlText(noticeNum) + StringTable.GetString(25610) + EscapeSqlText(LoginId) + StringTable.GetString(25610) + EscapeSqlText(LoginName) + StringTable.GetString(28605));
                    }

                    sbsql.Append(StringTable.GetString(28894) + EscapeSqlText(noticeNum) + StringTable.GetString(25610) + EscapeSqlText(job.GetValue("strTitle")) + StringTable.GetString(25610) + EscapeSqlText(job.GetValue("id")) + StringTable.GetString(25610) + DateTime.Now.ToString(StringTable.GetString(2025)) + StringTable.GetString(25610) + EscapeSqlText(LoginId) + StringTable.GetString(25610) + EscapeSqlText(LoginName) + StringTable.GetString(25610) + EscapeSqlText(toId.Substring(0, toId.Length - 1)) + StringTable.GetString(28605));
                }
                #endregion

                // The whole batch runs as one command, and success means more than zero affected
                // rows.
                if (SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sbsql.ToString()) > 0)
                {
                    // Push targets are read only after the save succeeded, using the same
                    // noticeNum.
                    DataTable dtDepVersion = new Belrator_ManageNoticeBLL().GetPigeonLoginId(DBName, noticeNum);
                    if (dtDepVersion != null && dtDepVersion.Rows.Count > 0)
                    {
                        // The title is formatted once before the loop, so every push carries the
                        // same text.
                        strTitle = string.Format(StringTable.GetString(2665), strTitle);
                        for (int i = 0; i < dtDepVersion.Rows.Count; i++)
                        {
                            // One push is sent per row, with the row's PigeonLoginId and two
                            // further row columns passed along.
                            XGPush.GetInstance().push(dtDepVersion.Rows[i]["PigeonLoginId"].ToString(), StringTable.GetString(162), DBName, EditionName, "", "", "", "", "", "", dtDepVersion.Rows[i][StringTable.GetString(2699)].ToString(), strTitle, id, dtDepVersion.Rows[i][StringTable.GetString(2708)].ToString());
                        }

                        return Json(new { flag = true, message = "保存成功！" });
                    }

                    // A save with no push targets still reports success.
                    return Json(new { flag = true, message = "保存成功！" });
                }
                else
                {
                    return Json(new { flag = false, message = "保存失败！" });
                }
            }
            catch (Exception)
            {
                return Json(new { flag = false, message = "保存失败！" });
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s, and null becomes an empty string.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
