/*
 * Registers the Mfp MVC area with one route whose URLs default to the Authentication controller's
 * Index action.
 */
using System.Web.Mvc;

namespace ZenmeBex.Web.Areas.Mfp
{
    public class MfpAreaRegistration : AreaRegistration 
    {
        public override string AreaName
        {
            get
            {
                return "Mfp";
            }
        }
        public override void RegisterArea(AreaRegistrationContext context)
        {
            // Controller lookup is limited to the Mfp controllers namespace, so same-named
            // controllers in other namespaces are not picked.
            context.MapRoute(
                "Mfp_default",
                "Mfp/{controller}/{action}/{id}",
                new { action = "Index", controller = "Authentication", id = UrlParameter.Optional },
                new { }, 
                new [] { "ZenmeBex.Web.Areas.Mfp.Controllers" }
            );
        }
    }
}
