namespace ASP
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 2 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    using System.Net.Http;
    using System.Net.Http.Headers;

    using ZenmeBex.Web.Areas.Mfp.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Scan/PerformScan.hp.cshtml")]
    public class _Areas_Mfp_Views_Scan_PerformScan_hp_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.PerformScanViewModel>
    {

        public override void Execute()
        {
            
            #line 11 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
  ViewBag.Title = "PerformScan"; 
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("<div id=\"parameters\">\r\n  <div class=\"title\">");

            
            #line 15 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
                 Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  <div class=\"line\">\r\n    <label>");

            
            #line 17 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
      Write(@_("Destination"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div class=\"text\">");

            
            #line 18 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
                   Write(Model.Destination);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  </div>\r\n</div>\r\n<div id=\"settings\">\r\n  <div class=\"title\">&nbsp;</div" +
">\r\n  \r\n  <div class=\"line\" id=\"actions\">\r\n    <div class=\"button\"><a id=\"noth" +
"ing\" class=\"active\" style=\"display: none;\">");

            
            #line 23 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
                                             Write(@_("Next page"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n    <label>&nbsp;</label>\r\n    <div class=\"button\"><a");

WriteAttribute("href", Tuple.Create(" href=\"", 545), Tuple.Create("\"", 610)
            
            #line 25 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
, Tuple.Create(Tuple.Create("", 552), Tuple.Create<System.Object, System.Int32>(Url.Action("flowdetail", "scan", new { id = Model.FlowId })
            
            #line default
            #line hidden
, 552), false)
);

WriteLiteral(" class=\"active\">");

            
            #line 25 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
                                                                                                                            Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n    <label>&nbsp;</label>\r\n    <div class=\"button\"><a");

WriteAttribute("href", Tuple.Create(" href=\"", 703), Tuple.Create("\"", 738)
            
            #line 27 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
, Tuple.Create(Tuple.Create("", 710), Tuple.Create<System.Object, System.Int32>(Url.Action("index", "scan")
            
            #line default
            #line hidden
, 710), false)
);

WriteLiteral(" class=\"active\">");

            
            #line 27 "..\..\Areas\Mfp\Views\Scan\PerformScan.hp.cshtml"
                                                                                                   Write(@_("Workflow list"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n  </div>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
