#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Areas\Mfp\Views\Storage\_search.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Storage/_search.cshtml")]
    public class _Areas_Mfp_Views_Storage__search_cshtml : i18n.I18NWebViewPage<object>
    {
#line hidden

        public _Areas_Mfp_Views_Storage__search_cshtml()
        {
        }
        public override void Execute()
        {
            WriteLiteral("<div");
            WriteLiteral(" id=\"dialog-search\"");
            WriteLiteral(" class=\"dialog-search-job\"");
            WriteLiteral(" style=\"position:absolute; top:265px; display: none;\"");
            WriteLiteral(">\r\n  <input");
            WriteLiteral(" type=\"text\"");
            WriteLiteral(" id=\"searchinput\"");
            WriteLiteral(">\r\n</div>\r\n\r\n<script>\r\n  function xKeyboard() {\r\n    var dialog = docum" +
                    "ent.getElementById(\"dialog-search\");\r\n    var display = dialog.style.display;" +
                    "\r\n    if (display === \'none\') {\r\n      dialog.style.display = \'block\';\r\n    } " +
                    "else {\r\n      dialog.style.display = \'none\';\r\n      var input = document.getEle" +
                    "mentById(\'searchinput\');\r\n      if (input.value.length > 0) {\r\n        change(" +
                    "\'Search\', input.value);\r\n      }\r\n    }\r\n  }\r\n</script>");
        }
    }
}
#pragma warning restore 1591
