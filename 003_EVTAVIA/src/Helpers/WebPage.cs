using System.Web;
using System.Web.Mvc;

namespace Common
{
    public static class CommonUtil
    {
        /// <summary>The site's folder on disk, ending in a separator.</summary>
        public static string GetWebPath(Controller controller)
        {
            return controller.Server.MapPath("~/");
        }
    }
}

namespace EVTAVIA.ConfigUtil
{
    public static class RefUtility
    {
        /// <summary>A page that shows the message and goes back to the form.</summary>
        public static ActionResult Alert(Controller controller, string message)
        {
            return new ContentResult { Content = "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');history.back();</script>", ContentType = "text/html" };
        }
    }
}
