/*
 * Registers the routes and script bundles once, when the application starts.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;

namespace EVTAVIA
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Registered before the MVC route, so .asmx service URLs never reach a controller.
            RouteTable.Routes.IgnoreRoute("{resource}.asmx/{*pathInfo}");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { id = UrlParameter.Optional });
            BundleConfig.RegisterBundles(BundleTable.Bundles);
        }
    }
}
