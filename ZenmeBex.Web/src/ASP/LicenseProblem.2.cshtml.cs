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
    
    [PageVirtualPath("~/Areas/Terminal/Views/Authentication/LicenseProblem.cshtml")]
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class _Areas_Terminal_Views_Authentication_LicenseProblem_cshtml : i18n.I18NWebViewPage<object>
    {
        public _Areas_Terminal_Views_Authentication_LicenseProblem_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Areas\Terminal\Views\Authentication\LicenseProblem.cshtml"
  
    ViewBag.Title = @_("License problem");
    Layout = null;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<h2>");

            
            #line 7 "..\..\Areas\Terminal\Views\Authentication\LicenseProblem.cshtml"
Write(@_("License problem"));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

            
            #line 9 "..\..\Areas\Terminal\Views\Authentication\LicenseProblem.cshtml"
Write(Html.ValidationSummary());

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
