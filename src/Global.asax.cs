using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace myblog
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Page can only come from the path: its default value wins over the query string.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}/{page}",
                new { controller = "Blog", action = "Index", id = UrlParameter.Optional, page = 1 });
        }
    }
}
