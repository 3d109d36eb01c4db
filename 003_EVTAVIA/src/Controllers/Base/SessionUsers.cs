using System;
using System.Web;
using Newtonsoft.Json;

namespace WLZTBLL.工作台
{
    /// <summary>The signed-in user of the current request (session key LoginId).</summary>
    public static class UserInfo
    {
        public static string PersonID { get { return Convert.ToString(HttpContext.Current.Session["LoginId"]); } }
    }
}

namespace WebApi_WLTGJ.Controllers
{
    /// <summary>The signed-in user of the current request (session keys EditionName, loginName).</summary>
    public static class WebUser
    {
        public static string EditionName { get { return Convert.ToString(HttpContext.Current.Session["EditionName"]); } }
        public static string LoginName { get { return Convert.ToString(HttpContext.Current.Session["loginName"]); } }
    }

    public static class ModelConvertHelper<T>
    {
        /// <summary>The model as JSON text, which MVC's Json then sends as a string.</summary>
        public static object ConvertToObject(T model) { return JsonConvert.SerializeObject(model); }
    }
}

namespace ClassLibraryMD
{
    public static class ClassLibrary
    {
        public static string BuilderResultString(EVTAVIA.Controllers.AjaxTableResult<object> result) { return result.ToJson(); }
    }
}
