namespace ASP {
    #line 1 "..\..\Areas\Mfp\Views\Shared\_signout.canon.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 2 "..\..\Areas\Mfp\Views\Shared\_signout.canon.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Mfp\Views\Shared\_signout.canon.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Mfp\Views\Shared\_signout.canon.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Shared/_signout.canon.cshtml")]
    public class _Areas_Mfp_Views_Shared__signout_canon_cshtml : i18n.I18NWebViewPage<object> {
        public _Areas_Mfp_Views_Shared__signout_canon_cshtml() {
        }
        public override void Execute() {
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
