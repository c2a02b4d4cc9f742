/*
 * Configures the MVC application at startup by registering areas, a global error filter and the
 * default route, and sets German culture on every request that has session state.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace EnumerationEditing
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            // Unhandled action exceptions render the Error view when custom errors are enabled.
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps .axd handler requests out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // An empty path maps to Home/Index, and id may be omitted.
            routes.MapRoute(
                "Default", 
                "{controller}/{action}/{id}", 
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
        protected void Application_AcquireRequestState(object o, EventArgs e)
        {
            // Requests without session state keep the thread's existing culture.
            if (HttpContext.Current.Session != null)
            {
                string culture = "de-DE";
                Session["culture"] = culture;
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(culture);
                // Formatting and culture-aware parsing on this thread then use German rules, so
                // 3.5 is shown as "3,5".
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            }
        }
    }
}
