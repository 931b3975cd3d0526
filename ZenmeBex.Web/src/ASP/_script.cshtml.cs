namespace ASP {
    #line 1 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 2 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Shared/_script.cshtml")]
    public class _Areas_Mfp_Views_Shared__script_cshtml : i18n.I18NWebViewPage<object> {
        public _Areas_Mfp_Views_Shared__script_cshtml() {
        }
        public override void Execute() {
            
            #line 17 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
string scriptExtension = Request.IsSecureConnection ? "https" : "http";
string forceScriptPath = "~/Scripts/mfp/xerox/XRXWebservices{0}.js";
string forceScript = string.Format(forceScriptPath, (ViewBag.Ip == "::1") ? "Sim" : string.Empty);

            
            #line default
            #line hidden
            WriteLiteral("\r\n\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 200), Tuple.Create("\"", 253)
            
            #line 21 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
, Tuple.Create(Tuple.Create("", 206), Tuple.Create<System.Object, System.Int32>(scriptExtension
            
            #line default
            #line hidden
, 206), false)
, Tuple.Create(Tuple.Create("", 215), Tuple.Create("://localhost/xrx_widgets/XRXWidgets.js", 215), true)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 275), Tuple.Create("\"", 330)
, Tuple.Create(Tuple.Create("", 281), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXSession.js")
, 281), false)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 352), Tuple.Create("\"", 376)
            
            #line 22 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
, Tuple.Create(Tuple.Create("", 358), Tuple.Create<System.Object, System.Int32>(Url.Content(forceScript)
            
            #line default
            #line hidden
, 358), false)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 398), Tuple.Create("\"", 456)
, Tuple.Create(Tuple.Create("", 404), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXXmlHandler.js")
, 404), false)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 478), Tuple.Create("\"", 534)
, Tuple.Create(Tuple.Create("", 484), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/xerox/XRXTemplate.js")
, 484), false)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 556), Tuple.Create("\"", 609)
, Tuple.Create(Tuple.Create("", 562), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/removeTemplate.js")
, 562), false)
);

WriteLiteral("></script>\r\n  <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var original = 180;\r\n    var timeout = 180;\r\n\r\n    function checkKey(e) {\r\n      switch (e.which) {\r\n      case 4098: // green button\r\n        greenButton();\r\n        break;\r\n      case 4104: // logout\r\n      case 4115: // home screen\r\n        resetSession();\r\n        break;\r\n      default: // noop\r\n      }\r\n    }\r\n\r\n    function greenButton() {\r\n      ");

            
            #line 64 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
 Write(Html.Raw(ViewBag.GreenButton));

            
            #line default
            #line hidden
            WriteLiteral("\r\n    }\r\n\r\n    function logout() {\r\n      if (timeout == 0)\r\n        window.location.href = '");

            
            #line 72 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
                          Write(Url.Action("Signout", "Authentication"));

            
            #line default
            #line hidden
            WriteLiteral("';\r\n      else {\r\n        timeout = timeout - 1;\r\n        setTimeout('logout()', 1000);\r\n        var counter = document.getElementById('timeout');\r\n        counter.style.visibility = 'visible';\r\n        var prc = (original - timeout) * 800 / 180;\r\n        counter.style.width = prc + 'px';\r\n      }\r\n    }\r\n\r\n    function resetTimeout() {\r\n      timeout = original;\r\n      var xmlHttp = new XMLHttpRequest();\r\n      xmlHttp.onreadystatechange = function () {\r\n        var status = document.getElementById('serverStatus');\r\n        if (xmlHttp.readyState == 4) {\r\n          if (xmlHttp.status == 200) {\r\n            status.style.background = 'green';\r\n          } else {\r\n            status.style.background = 'red';\r\n          }\r\n        } else {\r\n          status.style.background = 'yellow';\r\n        }\r\n      };\r\n      xmlHttp.open('GET', '");

            
            #line 93 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
                     Write(Url.Action("Tick", "Scan"));

            
            #line default
            #line hidden
            WriteLiteral("', true);\r\n      xmlHttp.withCredentials = true;\r\n      xmlHttp.send();\r\n    }\r\n\r\n    function resetSession() {\r\n");

            
            #line 98 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
 if (ViewBag.EnableTimeout)
       {
        

            
            #line default
            #line hidden
WriteLiteral("        timeout = 0;\r\n");

WriteLiteral("        logout();\r\n");

            
            #line 102 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    }\r\n\r\n    function emptyFunction() {\r\n    }\r\n\r\n    var allowSuspendRemove = true; // for separate scan\r\n    function removeScanTemplateFromSuspend() {\r\n      if (allowSuspendRemove)\r\n        removeScanTemplate(emptyFunction, emptyFunction);\r\n    }\r\n\r\n");

            
            #line 113 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
 if (!Request.RequestContext.RouteData.Values["controller"].ToString().EndsWith("Authentication") && ViewBag.EnableTimeout)
 {

            
            #line default
            #line hidden
WriteLiteral("      ");

WriteLiteral("setTimeout('logout()', 1000);\r\n");

WriteLiteral("      ");

WriteLiteral("document.addEventListener('resume', resetSession, false);\r\n");

            
            #line 120 "..\..\Areas\Mfp\Views\Shared\_script.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("\r\n    document.addEventListener('suspend', removeScanTemplateFromSuspend, false);\r\n  <" +
"/script>");

        }
    }
}
#pragma warning restore 1591
