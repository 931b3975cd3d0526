/*
 * Registers the Client MVC area with one route, Client/{controller}/{action}/{id}, where the
 * action defaults to Index and the id may be omitted, so Client/Home maps to Home.Index.
 */
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Client
{
    public class ClientAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Client";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "Client_default",
                "Client/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional}
            );
        }
    }
}
