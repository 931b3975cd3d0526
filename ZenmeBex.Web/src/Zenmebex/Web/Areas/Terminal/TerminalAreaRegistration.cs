/*
 * Registers the Terminal MVC area with a route whose URLs default to the Authentication
 * controller's Index action; unlike the Mfp route, no namespace limits controller lookup.
 */
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Terminal
{
    public class TerminalAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get { return "Terminal"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "Terminal_default",
                "Terminal/{controller}/{action}/{id}",
                new { action = "Index", controller = "Authentication", id = UrlParameter.Optional }
            );
        }
    }
}
