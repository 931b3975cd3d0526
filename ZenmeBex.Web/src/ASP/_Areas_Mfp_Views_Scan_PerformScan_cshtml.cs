namespace ASP
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 2 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
    
    #line default
    #line hidden
    using System.Net.Http;
    using System.Net.Http.Headers;
    using RazorGenerator.Mvc;

    using ZenmeBex.Web.Areas.Mfp.Models;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Scan/PerformScan.cshtml")]
    public class _Areas_Mfp_Views_Scan_PerformScan_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.PerformScanViewModel>
    {
        #line hidden

        public override void Execute()
        {

#line 13 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
ViewBag.Title = "PerformScan";

#line default
#line hidden

            
            #line 14 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
   string prepare = __("Preparing scan...");
  string success = __("Scan has been started...");
  string failure = __("Scan has been finished with error...");
  string finish = __("Scan has been finished!");
  string pending = __("Pending");
  string processing = __("Processing");
  string cancelled = __("Cancelled");
  string aborted = __("Aborted");

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"parameters\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"title\"");

WriteLiteral(">");

            
            #line 25 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                       Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(">\r\n    <label>");

            
            #line 27 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
      Write(_("Destination"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(">");

            
            #line 28 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                     Write(Model.Destination);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  </div>\r\n");

            
            #line 30 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  
            
            #line default
            #line hidden
            
            #line 30 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
   if (Model.Separate)
  {
    
            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(">\r\n      <label>");

            
            #line 33 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
        Write(_("Segments"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(" id=\"segments\"");

WriteLiteral(">0</div>\r\n    </div>\r\n");

            
            #line 35 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("  <div");

WriteLiteral(" class=\"line\"");

WriteLiteral(">\r\n    <label>");

            
            #line 36 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
      Write(_("Status"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(" id=\"status\"");

WriteLiteral(">");

            
            #line 37 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                             Write(prepare);

            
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

            
            #line 41 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                                                   Write(_("Next page"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n    <label>&nbsp;</label>\r\n");

            
            #line 43 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  
            
            #line default
            #line hidden
            
            #line 43 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
   if (Model.Separate)
  {
    
            
            #line default
            #line hidden
WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteLiteral(" id=\"scanButton\"");

WriteLiteral(" href=\"javascript:scan();\"");

WriteLiteral(" class=\"inactive\"");

WriteLiteral(">");

            
            #line 45 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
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

            
            #line 47 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                                                                           Write(_("Finish"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 48 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  }
  else
  {
    
            
            #line default
            #line hidden
WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteAttribute("href", Tuple.Create(" href=\"", 1446), Tuple.Create("\"", 1511)
            
            #line 50 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
, Tuple.Create(Tuple.Create("", 1453), Tuple.Create<System.Object, System.Int32>(Url.Action("flowdetail", "scan", new { id = Model.FlowId })
            
            #line default
            #line hidden
, 1453), false)
);

WriteLiteral(" class=\"active\"");

WriteLiteral(">");

            
            #line 50 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                                                                                                          Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

WriteLiteral("      <label>&nbsp;</label>\r\n");

WriteLiteral("      <div");

WriteLiteral(" class=\"button\"");

WriteLiteral("><a");

WriteAttribute("href", Tuple.Create(" href=\"", 1608), Tuple.Create("\"", 1643)
            
            #line 52 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
, Tuple.Create(Tuple.Create("", 1615), Tuple.Create<System.Object, System.Int32>(Url.Action("index", "scan")
            
            #line default
            #line hidden
, 1615), false)
);

WriteLiteral(" class=\"active\"");

WriteLiteral(">");

            
            #line 52 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                                                                                                Write(_("Workflow list"));

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 53 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("  </div>\r\n</div>\r\n\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 1725), Tuple.Create("\"", 1777)
            
            #line 56 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
, Tuple.Create(Tuple.Create("", 1731), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXScan.js")
            
            #line default
            #line hidden
, 1731), false)
);

WriteLiteral("></script>\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 1797), Tuple.Create("\"", 1858)
            
            #line 57 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
, Tuple.Create(Tuple.Create("", 1803), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXJobManagement.js")
            
            #line default
            #line hidden
, 1803), false)
);

WriteLiteral("></script>\n\r\n<script>\r\n  var pages = 0;\r\n  var canPress = true;\r\n  xrxScanI" +
"nitiateScan(\'http://localhost\', \'odScan.xst\', false, success, failure);\r\n  \r" +
"\n  var nothing = document.getElementById(\'nothing\');\r\n  var originalColor " +
"= (nothing != null) ? getBackgroundColor(nothing) : \'#1ba0e1\';\r\n  var btn = d" +
"ocument.getElementById(\'scanButton\');\r\n  \r\n  // style is only for inline css" +
" style, so I have to use this\r\n  function getBackgroundColor(oElm) {\r\n    va" +
"r strValue = \"\";\r\n    if (document.defaultView && document.defaultView.getCo" +
"mputedStyle) {\r\n      strValue = document.defaultView.getComputedStyle(oElm, " +
"null).backgroundColor;\r\n    }\r\n    else if (oElm.currentStyle) {\r\n      str" +
"Value = oElm.currentStyle.backgroundColor;\r\n    }\r\n    return strValue;\r\n  }" +
"\r\n\r\n  function scan() {\r\n    resetTimeout();\r\n    if (canPress) {\r\n      can" +
"Press = false;\r\n      btn.style.background = \'#c0c0c0\';\r\n      document.ge" +
"tElementById(\'status\').innerHTML = \'");

            
            #line 89 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                                       Write(prepare);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n      xrxScanInitiateScan(\'http://localhost\', \'odScan.xst\', false, succ" +
"ess, failure);\r\n    }\r\n  }\r\n\r\n  function resetButton() {\r\n    canPress = tr" +
"ue;\r\n    if (btn != null)\r\n      btn.style.background = originalColor;\r\n  }\r\n" +
"\r\n  function finish() {\r\n    allowSuspendRemove = true;\r\n    window.locati" +
"on.href = \'/mfp/Scan/End?code=");

            
            #line 100 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                              Write(Model.Code);

            
            #line default
            #line hidden
WriteLiteral("&pages=\' + pages;\r\n  }\r\n\r\n  function success(callid, response) {\r\n    v" +
"ar jobId = xrxScanParseInitiateScan(response);\r\n    pages++;\r\n");

            
            #line 104 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  
            
            #line default
            #line hidden
            
            #line 104 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
   if (Model.Separate)
  {
    
            
            #line default
            #line hidden
WriteLiteral("      ");

WriteLiteral("allowSuspendRemove = false;\r\n");

WriteLiteral("      ");

WriteLiteral("document.getElementById(\'segments\').innerHTML = pages;\r\n");

            
            #line 108 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("    \r\n    checkJob(jobId);\r\n    document.getElementById(\'status\').inner" +
"HTML = \'");

            
            #line 111 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                       Write(success);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    document.getElementById(\'actions\').style.visibility = \'visible\';" +
"\r\n  }\r\n\r\n  function failure(callid, response, status) {\r\n    document.getElem" +
"entById(\'status\').innerHTML = \'");

            
            #line 115 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                               Write(failure);

            
            #line default
            #line hidden
WriteLiteral("\' + \' (\' + status + \')<br/>\' + response;\r\n    document.getElementById(" +
"\'actions\').style.visibility = \'visible\';\r\n  }\r\n  \r\n  function checkJob(id" +
") {\r\n    xrxGetJobDetails(\"http://127.0.0.1\", \"WorkflowScanning\", \"JobId\", id," +
" jobDetailSuccess, jobDetailFail);\r\n  }\r\n\r\n  var jobStates = {\r\n    \'Pending\'" +
": \'");

            
            #line 122 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                 Write(pending);

            
            #line default
            #line hidden
WriteLiteral("\',\r\n    \'Processing\': \'");

            
            #line 123 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
               Write(processing);

            
            #line default
            #line hidden
WriteLiteral("\',\r\n    \'Cancelled\': \'");

            
            #line 124 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
              Write(cancelled);

            
            #line default
            #line hidden
WriteLiteral("\',\r\n    \'Aborted\': \'");

            
            #line 125 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
             Write(aborted);

            
            #line default
            #line hidden
WriteLiteral("\',\r\n    \'ProcessingStopped\': \'ProcessingStopped\',\r\n    \'PendingHeld\': " +
"\'PendingHeld\'\r\n  };\r\n\r\n  function jobDetailSuccess(request, response) {\r\n" +
"    var jobDetails = xrxJobMgmtParseGetJobDetails(response);\r\n    var jobStat" +
"eNode = xrxFindElement(jobDetails, [\"JobInfo\", \"JobState\"]);\r\n    var jobSta" +
"te = xrxGetValue(jobStateNode);\r\n    var jobIdNode = xrxFindElement(jobDetails" +
", [\"JobInfo\", \"JobId\"]);\r\n    var jobId = xrxGetValue(jobIdNode);\r\n\r\n    if " +
"(jobState == \'Completed\') {\r\n      var jobStateReason = xrxJobMgmtParseJobSt" +
"ateReasons(response);\r\n      if (jobStateReason == \'JobCompletedSuccessfully" +
"\' || jobStateReason == \'None\')\r\n        document.getElementById(\'status\').i" +
"nnerHTML = \'");

            
            #line 145 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                               Write(finish);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n      else {\r\n        document.getElementById(\'status\').innerH" +
"TML = \'");

            
            #line 147 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
                                 Write(failure);

            
            #line default
            #line hidden
WriteLiteral(" :\' + jobStateReason;\r\n        pages--;\r\n");

            
            #line 149 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
    
            
            #line default
            #line hidden
            
            #line 149 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
     if (Model.Separate)
    {
      
            
            #line default
            #line hidden
WriteLiteral("          ");

WriteLiteral("document.getElementById(\'segments\').innerHTML = pages;\r\n");

            
            #line 152 "..\..\Areas\Mfp\Views\Scan\PerformScan.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("      }\r\n      resetButton();\r\n    } else {\r\n      document.getElemen" +
"tById(\'status\').innerHTML = jobStates[jobState];\r\n      setTimeout(\"xrxGetJo" +
"bDetails(\\\"http://127.0.0.1\\\", \\\"WorkflowScanning\\\", \\\"JobId\\\", \\\"\" + jobId + " +
"\"\\\", jobDetailSuccess, jobDetailFail)\", 1000);\r\n    }\r\n  }\r\n\r\n  function j" +
"obDetailFail(request, response, status) {\r\n    var resp = xrxParseStringSoap1" +
"2ErrorResponse(response);\r\n    document.getElementById(\'status\').innerHTML =" +
" resp;\r\n    setTimeout(\'resetButton()\', 3000);\r\n  }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
