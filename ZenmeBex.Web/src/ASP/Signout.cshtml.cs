namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Web = ZenmeBex.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Authentication/Signout.cshtml")]
    public class _Areas_Mfp_Views_Authentication_Signout_cshtml : i18n.I18NWebViewPage<object>
    {
        public _Areas_Mfp_Views_Authentication_Signout_cshtml()
        {
        }
        public override void Execute()
        {
ViewBag.Title = "Signout";

WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
