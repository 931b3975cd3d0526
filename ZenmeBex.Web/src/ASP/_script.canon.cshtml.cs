namespace ASP {
    #line 1 "..\..\Areas\Mfp\Views\Shared\_script.canon.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 3 "..\..\Areas\Mfp\Views\Shared\_script.canon.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Mfp\Views\Shared\_script.canon.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Mfp\Views\Shared\_script.canon.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Mfp\Views\Shared\_script.canon.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Shared/_script.canon.cshtml")]
    public class _Areas_Mfp_Views_Shared__script_canon_cshtml : i18n.I18NWebViewPage<object> {
        public _Areas_Mfp_Views_Shared__script_canon_cshtml() {
        }
        public override void Execute() {
            WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    function resetTimeout() {\r\n    }\r\n\r\n    function checkKey(event) {\r\n      var evt = (window.event) ? window.event : event;\r\n      if (evt.keyCode == 16)\r\n        window.close();\r\n      return false;\r\n    }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
