#pragma warning disable 1591

namespace ASP
{
    #line 1 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 7 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 8 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 9 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    using System.Web.UI;
    
    #line 10 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    using System.Web.WebPages.Html;
    
    using RazorGenerator.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Areas/Mfp/Views/Scan/PerformScan.ant.cshtml")]
    public class _Areas_Mfp_Views_Scan_PerformScan_ant_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.PerformScanViewModel>
    {
        public _Areas_Mfp_Views_Scan_PerformScan_ant_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
  
    ViewBag.Title = "PerformScan";
    var title = __("Preparing scan...");
    var performingStatus = __("Scan has been started...");
    var errorStatus = __("Scan has been finished with error...");

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"parameters\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">");

            
            #line 13 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
      Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(">\r\n    <label>");

            
            #line 14 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
      Write(_("Destination"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(">");

            
            #line 15 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
      Write(Model.Destination);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  </div>\r\n");

            
            #line 17 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    if (Model.Separate)
    {

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(">\r\n      <label>");

            
            #line 19 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
        Write(_("Segments"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(" id=\"segments\"");

WriteLiteral(">0</div>\r\n    </div>\r\n");

            
            #line 21 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("  <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(">\r\n    <label>");

            
            #line 22 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
      Write(_("Status"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(" id=\"status\"");

WriteLiteral(">");

            
            #line 23 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
      Write(title);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  </div>\r\n</div>\r\n<div");

WriteLiteral(" id=\"settings\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">&nbsp;</div>\r\n  \r\n  <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(" id=\"actions\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteLiteral(" id=\"nothing\"");

WriteLiteral(" class=\"active\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(">");

            
            #line 27 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                               Write(_("Next page"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n    <label>&nbsp;</label>\r\n");

            
            #line 29 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    if (Model.Separate)
    {

            
            #line default
            #line hidden
WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteLiteral(" id=\"scanButton\"");

WriteLiteral(" href=\"javascript:scan();\"");

WriteLiteral(" class=\"active\"");

WriteLiteral(">");

            
            #line 31 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                                                  Write(_("Next page"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

WriteLiteral("      <label>&nbsp;</label>\r\n");

WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:finish();\"");

WriteLiteral(" class=\"active\"");

WriteLiteral(">");

            
            #line 34 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                                             Write(_("Finish"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 35 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    }
    else
    {

            
            #line default
            #line hidden
WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteAttribute("href", Tuple.Create(" href=\"", 1257), Tuple.Create("\"", 1322)
            
            #line 37 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
, Tuple.Create(Tuple.Create("", 1264), Tuple.Create<System.Object, System.Int32>(Url.Action("flowdetail", "scan", new { id = @Model.FlowId })
            
            #line default
            #line hidden
, 1264), false)
);

WriteLiteral(" class=\"active\"");

WriteLiteral(">");

            
            #line 37 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                        Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

WriteLiteral("      <label>&nbsp;</label>\r\n");

WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteAttribute("href", Tuple.Create(" href=\"", 1419), Tuple.Create("\"", 1454)
            
            #line 40 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
, Tuple.Create(Tuple.Create("", 1426), Tuple.Create<System.Object, System.Int32>(Url.Action("index", "scan")
            
            #line default
            #line hidden
, 1426), false)
);

WriteLiteral(" class=\"active\"");

WriteLiteral(">");

            
            #line 40 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                               Write(_("Workflow list"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 41 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("  </div>\r\n</div>\r\n\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 1536), Tuple.Create("\"", 1588)
            
            #line 45 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
, Tuple.Create(Tuple.Create("", 1542), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXScan.js")
            
            #line default
            #line hidden
, 1542), false)
);

WriteLiteral("></script>\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 1608), Tuple.Create("\"", 1669)
            
            #line 46 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
, Tuple.Create(Tuple.Create("", 1614), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXJobManagement.js")
            
            #line default
            #line hidden
, 1614), false)
);

WriteLiteral("></script>\r\n\r\n<script>\r\n  var pages = 0;\r\n  xrxScanInitiateScan(\'http://localhost\', \'odS" +
"can.xst\', false, success, failure);\r\n    \r\n  function scan() {\r\n    resetTimeout();" +
"\r\n    document.getElementById(\'status\').innerHTML = \'");

            
            #line 53 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                                 Write(title);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    xrxScanInitiateScan(\'http://localhost\', \'odScan.xst\', false, success, f" +
"ailure);\r\n  }\r\n\r\n  function finish() {\r\n    allowSuspendRemove = true;\r\n    window.l" +
"ocation.href = \'/mfp/Scan/End?code=");

            
            #line 58 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                Write(Model.Code);

            
            #line default
            #line hidden
WriteLiteral("&pages=\' + pages;\r\n  }\r\n\r\n  function success(callid, response) {\r\n    var jobId" +
" = xrxScanParseInitiateScan(response);\r\n    pages++;\r\n");

            
            #line 62 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    if (Model.Separate)
    {

            
            #line default
            #line hidden
WriteLiteral("      ");
WriteLiteral("allowSuspendRemove = false;\r\n");
WriteLiteral("      ");
WriteLiteral("document.getElementById(\'segments\').innerHTML = pages;\r\n");

            
            #line 65 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    \r\n    document.getElementById(\'status\').innerHTML = \'");

            
            #line 67 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                                Write(performingStatus);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    document.getElementById(\'actions\').style.visibility = \'visible\';\r\n  }\r" +
"\n\r\n  function failure(callid, response, status) {\r\n    document.getElementById(\'s" +
"tatus\').innerHTML = \'");

            
            #line 72 "C:\Projets\workspace\local\Main.Web\Areas\Mfp\Views\Scan\PerformScan.ant.cshtml"
                                                  Write(errorStatus);

            
            #line default
            #line hidden
WriteLiteral("\' + \' (\' + status + \')<br/>\' + response;\r\n    document.getElementById(\'action" +
"s\').style.visibility = \'visible\';\r\n  }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
