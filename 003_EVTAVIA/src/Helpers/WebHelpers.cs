using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.ConfigUtil
{
    public static class RefUtility
    {
        /// <summary>A page that shows the message in a browser alert.</summary>
        public static ActionResult Alert(Controller controller, string message)
        {
            return new ContentResult { Content = "<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>", ContentType = "text/html" };
        }
    }
}

namespace Common
{
    public static class CommonUtil
    {
        /// <summary>The site's root folder on disk, ending with a separator.</summary>
        public static string GetWebPath(Controller controller)
        {
            return controller.Server.MapPath("~/");
        }
    }
}
