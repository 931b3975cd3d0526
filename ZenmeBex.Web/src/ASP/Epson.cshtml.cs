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
    using System.Web.WebPages;
    using RazorGenerator.Mvc;
    
    [PageVirtualPath("~/Areas/Terminal/Views/Authentication/Epson.cshtml")]
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class _Areas_Terminal_Views_Authentication_Epson_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.HpAuthenticationViewModel>
    {
        public _Areas_Terminal_Views_Authentication_Epson_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Areas\Terminal\Views\Authentication\Epson.cshtml"
  
    ViewBag.LoginAction = "Epson";
    ViewBag.Title = @_("Authentication");
    if (Model.State == ZenmeBex.Web.Helpers.AuthenticationState.CardAssignment) {
    	ViewBag.Title = __("Card assignment");
    } else if (Model.State == ZenmeBex.Web.Helpers.AuthenticationState.PrintAllPrompt) {
    	ViewBag.Title = __("Print all");
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 10 "..\..\Areas\Terminal\Views\Authentication\Epson.cshtml"
Write(Html.Partial("LoginForm", Model));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
