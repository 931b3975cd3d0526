#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Areas\Mfp\Views\Storage\_search.ant.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Storage/_search.ant.cshtml")]
    public class _Areas_Mfp_Views_Storage__search_ant_cshtml : i18n.I18NWebViewPage<dynamic>
    {
#line hidden

        public _Areas_Mfp_Views_Storage__search_ant_cshtml()
        {
        }
        public override void Execute()
        {
            WriteLiteral("<script>\r\n  var monitoring = false;\r\n\r\n  function xKeyboard() {\r\n    disp" +
                    "layKeyboard(\'");
#line 7 "..\..\Areas\Mfp\Views\Storage\_search.ant.cshtml"
                       Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(Model.Search)));

#line default
#line hidden
            WriteLiteral("\', \'search\');\r\n  }\r\n\r\n  function search(text) {\r\n    if (monitoring) {\r\n  " +
                    "    monitoring = false;\r\n      change(\'Search\', text);\r\n    }\r\n  }\r\n</script>\r\n")
                    ;
        }
    }
}
#pragma warning restore 1591
