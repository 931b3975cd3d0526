namespace ASP
{
    #line hidden
    using System;
    using System.Dynamic;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line 2 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
    
    #line default
    #line hidden
    using ZenmeBex.Web.Helpers;
    using i18n;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Scan/FlowDetail.cshtml")]
    public class _Areas_Mfp_Views_Scan_FlowDetail_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.FlowDetailViewModel>
    {
        public _Areas_Mfp_Views_Scan_FlowDetail_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 4 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
  
    ViewBag.Title = _("Scan Flow Detail");
    ViewBag.GreenButton = "startScan();";


            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script>\r\n  var firstPress = true;\r\n  \r\n  function startScan() {\r\n    if (firs" +
"tPress) {\r\n      firstPress = false;\r\n      var btn = document.getElementById" +
"(\'scanButton\');\r\n      btn.style.background = \'#c0c0c0\';\r\n      setAndSubmi" +
"t(\'\');\r\n    }\r\n  }\r\n\r\n  function setAndSubmit(action) {\r\n    document.getElem" +
"entById(\'Action\').setAttribute(\'value\', action);\r\n    document.forms[0].submi" +
"t();\r\n  }\r\n\r\n  function toggle(parent, value1, value2) {\r\n    var divs = pare" +
"nt.getElementsByTagName(\'div\');\r\n    for (var i = 0; i < divs.length; i++) {\r\n      " +
"var div = divs[i];\r\n      div.className = div.className == \'active\' ? \'inactiv" +
"e\' : \'active\';\r\n    }\r\n    var input = parent.getElementsByTagName(\'input\')[0];\r" +
"\n    input.setAttribute(\'value\', input.getAttribute(\'value\') == value1 ? value2 :" +
" value1);\r\n  }\r\n</script>\r\n\r\n");

            
            #line 30 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
Write(Html.ValidationSummary());

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 32 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
 using (Html.BeginForm("FlowDetail", "Scan")) {

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
Write(Html.HiddenFor(model => model.Id));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
                     Write(Html.HiddenFor(model => model.Name));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
                                               Write(Html.HiddenFor(model => model.Action));

            
            #line default
            #line hidden
WriteLiteral("  <div");

WriteLiteral(" id=\"parameters\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">");

            
            #line 35 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
                  Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

WriteLiteral("    ");

            
            #line 36 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
Write(Html.EditorFor(m => m.Parameters));

            
            #line default
            #line hidden
WriteLiteral("\r\n  </div>\r\n");

WriteLiteral("  <div");

WriteLiteral(" id=\"settings\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">");

            
            #line 39 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
                  Write(_("Scan settings"));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

WriteLiteral("    ");

            
            #line 40 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
Write(Html.EditorFor(m => m.Settings));

            
            #line default
            #line hidden
WriteLiteral("\r\n  </div>\r\n");

WriteLiteral("  <div");

WriteLiteral(" class=\"scan\"");

WriteLiteral("><a");

WriteLiteral(" id=\"scanButton\"");

WriteLiteral(" href=\"#\"");

WriteLiteral(" onclick=\"startScan();\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1476), Tuple.Create("\"", 1517)
, Tuple.Create(Tuple.Create("", 1482), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/start.png")
, 1482), false)
);

WriteLiteral(" width=\"40\"");

WriteLiteral(" /><span>");

            
            #line 48 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
                                        Write(_("Scan"));

            
            #line default
            #line hidden
WriteLiteral("</span></a>\r\n  </div>\r\n");

            
            #line 51 "..\..\Areas\Mfp\Views\Scan\FlowDetail.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
