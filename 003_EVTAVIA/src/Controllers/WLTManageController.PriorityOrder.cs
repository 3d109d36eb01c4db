/*
 * Reorders entries: the posted JSON's task array lists order ids in their new sequence, and one
 * batched update sets each order's priority to its position.
 */
using System;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Text;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult PriorityOrder()
        {
            try
            {
                string context = new System.IO.StreamReader(HttpContext.Request.InputStream).ReadToEnd();
                JObject js = (JObject)JObject.Parse(context);
                StringBuilder sb = new StringBuilder();
                int index = 0;
                // Priority follows array order, so the first task gets 0, the second 1, and so on.
                foreach (JToken jToken in js.SelectToken("task"))
                {
                    // Single quotes are doubled so an id like a'b stays inside the SQL string
                    // literal.
                    string orderId = Convert.ToString(Common.Security.JsonDecode(jToken, "order_id")).Replace("'", "''");
                    sb.AppendFormat(@" update ciq.t_yxqd_qdclr set priority={0} where order_id='{1}' ", index, orderId);
                    index++;
                }
                // Any affected row counts as success, even if only some ids matched.
                if (global::DBUtility.DBManager.SQLDBManger.getDbHelper(DBName).ExcueNoQuery(sb.ToString()) > 0)
                {
                    return Hasok(Common.Constant.SuncessMessage);
                }
                else
                {
                    return Hasok(Common.Constant.FailMessage);
                }
            }
            catch (Exception ex)
            {
                // Parse and database errors reach the caller as the exception message instead of
                // being thrown.
                return Hasok(ex.Message);
            }
        }
    }
}
