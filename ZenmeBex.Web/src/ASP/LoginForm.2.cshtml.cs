namespace ASP
{
    #line hidden
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    #line 2 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using i18n.Helpers;
    
    #line default
    #line hidden
    using System.Web.UI;
    
    #line 4 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System;
    
    #line 5 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 6 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web.UI;
    
    #line 7 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    using System.ComponentModel.DataAnnotations;
    using System.Web.WebPages.Html;
    using System.Web.Configuration;
    
    #line 8 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    using System;
    
    #line 9 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 10 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 11 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 12 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 13 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 14 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using ZenmeBex;
    
    #line default
    #line hidden
    using System;
    
    #line 15 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 16 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 17 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 18 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    
    #line 19 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 20 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 21 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 22 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 23 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    
    #line 24 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 25 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 26 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 27 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 28 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 29 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 30 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 31 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 32 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 33 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 34 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 35 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 36 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 37 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 38 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 39 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    using ZenmeBex.Web;
    
    #line default
    #line hidden
    using System.Web;
    
    #line 40 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 41 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    #line 42 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System;
    
    #line 43 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Terminal/Views/Authentication/LoginForm.cshtml")]
    public class _Areas_Terminal_Views_Authentication_LoginForm_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.WebAuthenticationViewModel>
    {
        public _Areas_Terminal_Views_Authentication_LoginForm_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 45 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
  
    ViewBag.Title = Model.Title;
    string divPinClass = Model.ShowPin ? String.Empty : "hidden";
    string loginClass = Model.ShowLaP ? String.Empty : "hidden";
    string hiddenPrintAll = Model.ShowLaP || ViewBag.ShowPrintAll ? String.Empty : "hidden";
    string activeTrue = Model.PrintAll ? "active" : String.Empty;
    string activeFalse = Model.PrintAll ? String.Empty : "active";
    string rootPath = Model.UseJsLogin ? String.Empty : HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script>\r\n  function toggle(value1) {\r\n    var printAllFalse = document.getElementById(\'printAllFalse\');\r\n    var " +
"printAllTrue = document.getElementById(\'printAllTrue\');\r\n\r\n    printAllFalse" +
".className = value1 == \'False\' ? \'button-active\' : \'button-inactive\';\r\n    pri" +
"ntAllTrue.className = value1 == \'True\' ? \'button-active\' : \'button-inactive\';\r" +
"\n\r\n    var input = document.getElementById(\'printall\');\r\n    input.setAttribut" +
"e(\'value\', value1);\r\n  }\r\n</script>\r\n\r\n");
WriteLiteral("<main");

WriteLiteral(" class=\"log-in\"");

WriteLiteral(">\r\n");

WriteLiteral("  <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"login-msg-cnt\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" id=\"login-msg\"");

WriteLiteral(">");

            
            #line 76 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                 Write(Model.Label);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n      <div");

WriteLiteral(" id=\"login-errors\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 77 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                                             Write(_("Your login attempt was not successful. Please try again."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n      <div");

WriteLiteral(" id=\"connection-errors\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">");

            
            #line 78 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                                                    Write(_("Unexpected error try to contact your IT administrator."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    </div>\r\n  </div>\r\n\r\n");

WriteLiteral("  <form");

WriteLiteral(" class=\"left\"");

WriteLiteral(" id=\"loginForm\"");

WriteLiteral(" method=\"POST\"");

WriteLiteral(" ");

            
            #line 82 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                 Write(Html.Raw(Model.UseJsLogin ? string.Empty : "action=\"/KyoceraTerminal/Auth?auth=LOGIN_FORM\""));

            
            #line default
            #line hidden
WriteLiteral(">\r\n    ");

WriteLiteral("<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"serverStatus\"");

WriteLiteral(" name=\"serverStatus\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 1677), Tuple.Create("\"", 1702)
            
            #line 85 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 1685), Tuple.Create("row", 1685), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 1688), Tuple.Create("row-1", 1689), true)
            
            #line 85 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create(" ", 1694), Tuple.Create(divPinClass, 1695), false)
);

WriteLiteral(">\r\n      ");

WriteLiteral("<label");

WriteLiteral(" for=\"pin\"");

WriteLiteral(">");

            
            #line 86 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                              Write(_("PIN"));

            
            #line default
            #line hidden
WriteLiteral(":</label>\r\n    </div>\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 1769), Tuple.Create("\"", 1794)
            
            #line 88 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 1777), Tuple.Create("row", 1777), true)
, Tuple.Create(Tuple.Create(" ", 1780), Tuple.Create("row-3", 1781), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 1786), Tuple.Create(divPinClass, 1787), false)
);

WriteLiteral(" style=\"position:relative;\"");

WriteLiteral(">\r\n      ");

WriteLiteral("<input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" id=\"pin\"");

WriteLiteral(" name=\"pin\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" class=\"keypad-display\"");

WriteLiteral(">\r\n      ");

WriteLiteral("<div");

WriteLiteral(" class=\"customNumericCover\"");

WriteLiteral("></div>\r\n    </div>\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 1974), Tuple.Create("\"", 1999)
            
            #line 92 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 1982), Tuple.Create("row", 1982), true)
, Tuple.Create(Tuple.Create(" ", 1985), Tuple.Create("row-1", 1986), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 1991), Tuple.Create(loginClass, 1992), false)
);

WriteLiteral(">\r\n      ");

WriteLiteral("<label");

WriteLiteral(" for=\"pin\"");

WriteLiteral(">");

            
            #line 93 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                              Write(_("Login"));

            
            #line default
            #line hidden
WriteLiteral(":</label>\r\n    </div>\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 2068), Tuple.Create("\"", 2093)
            
            #line 95 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 2076), Tuple.Create("row", 2076), true)
, Tuple.Create(Tuple.Create(" ", 2079), Tuple.Create("row-3", 2080), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 2085), Tuple.Create(loginClass, 2086), false)
);

WriteLiteral(">\r\n      ");

WriteLiteral("<input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"login\"");

WriteLiteral(" name=\"login\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" autocorrect=\"off\"");

WriteLiteral(" autocapitalize=\"off\"");

WriteLiteral(" spellcheck=\"false\"");

WriteLiteral(">\r\n    </div>\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 2254), Tuple.Create("\"", 2279)
            
            #line 98 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 2262), Tuple.Create("row", 2262), true)
, Tuple.Create(Tuple.Create(" ", 2265), Tuple.Create("row-1", 2266), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 2271), Tuple.Create(loginClass, 2272), false)
);

WriteLiteral(">\r\n      ");

WriteLiteral("<label");

WriteLiteral(" for=\"pin\"");

WriteLiteral(">");

            
            #line 99 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                              Write(_("Password"));

            
            #line default
            #line hidden
WriteLiteral(":</label>\r\n    </div>\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 2351), Tuple.Create("\"", 2376)
            
            #line 101 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 2359), Tuple.Create("row", 2359), true)
, Tuple.Create(Tuple.Create(" ", 2362), Tuple.Create("row-3", 2363), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 2368), Tuple.Create(loginClass, 2369), false)
);

WriteLiteral(">\r\n      ");

WriteLiteral("<input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" id=\"password\"");

WriteLiteral(" name=\"password\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" autocorrect=\"off\"");

WriteLiteral(" autocapitalize=\"off\"");

WriteLiteral(" spellcheck=\"false\"");

WriteLiteral(">\r\n    </div>\r\n");

            
            #line 104 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
      
    if (ViewBag.ShowPrintAll) {

            
            #line default
            #line hidden
WriteLiteral("      ");

WriteLiteral("<div");

WriteLiteral(" class=\"row row-2\"");

WriteLiteral(">\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"row-info\"");

WriteLiteral(">");

            
            #line 106 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                   Write(_("Print all documents"));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n      </div>\r\n");

WriteLiteral("      ");

WriteLiteral("<div");

WriteLiteral(" class=\"row row-3\"");

WriteLiteral(">\r\n        ");

WriteLiteral("<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"printall\"");

WriteLiteral(" name=\"printall\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2776), Tuple.Create("\"", 2810)
            
            #line 109 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 2784), Tuple.Create<System.Object, System.Int32>(Model.PrintAll
            
            #line default
            #line hidden
, 2784), false)
);

WriteLiteral(">\r\n        ");

WriteLiteral("<button");

WriteLiteral(" type=\"button\"");

WriteAttribute("class", Tuple.Create(" class=\"", 2843), Tuple.Create("\"", 2879)
            
            #line 110 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 2851), Tuple.Create("btn", 2851), true)
, Tuple.Create(Tuple.Create(" ", 2854), Tuple.Create("btn-chck", 2855), true)
, Tuple.Create(Tuple.Create(" ", 2863), Tuple.Create("btn-50", 2864), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 2870), Tuple.Create(activeTrue, 2871), false)
);

WriteLiteral(" data-value=\"True\"");

WriteLiteral(">");

            
            #line 110 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                                                                Write(_("Yes"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        ");

WriteLiteral("<button");

WriteLiteral(" type=\"button\"");

WriteAttribute("class", Tuple.Create(" class=\"", 2948), Tuple.Create("\"", 2985)
            
            #line 111 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 2956), Tuple.Create("btn", 2956), true)
, Tuple.Create(Tuple.Create(" ", 2959), Tuple.Create("btn-chck", 2960), true)
, Tuple.Create(Tuple.Create(" ", 2968), Tuple.Create("btn-50", 2969), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 2975), Tuple.Create(activeFalse, 2976), false)
);

WriteLiteral(" data-value=\"False\"");

WriteLiteral(">");

            
            #line 111 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                                                                 Write(_("No"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      </div>\r\n");

            
            #line 113 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    }
    else {

            
            #line default
            #line hidden
WriteLiteral("      ");

WriteLiteral("<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"printall\"");

WriteLiteral(" name=\"printall\"");

WriteLiteral(" value=\"false\"");

WriteLiteral(">\r\n");

            
            #line 116 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    ");

WriteLiteral("<div");

WriteLiteral(" class=\"row row-3\"");

WriteLiteral(">\r\n");

            
            #line 118 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
      if (Model.UseJsLogin) {

            
            #line default
            #line hidden
WriteLiteral("        ");

WriteLiteral("<button");

WriteLiteral(" onclick=\"sendLogin();\"");

WriteLiteral(" type=\"button\"");

WriteAttribute("class", Tuple.Create(" class=\"", 3263), Tuple.Create("\"", 3295)
            
            #line 119 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 3271), Tuple.Create("btn", 3271), true)
, Tuple.Create(Tuple.Create(" ", 3274), Tuple.Create("btn-login", 3275), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 3284), Tuple.Create(hiddenPrintAll, 3285), false)
);

WriteLiteral(">");

            
            #line 119 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                                               Write(_("Sign in"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 120 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
      } else {

            
            #line default
            #line hidden
WriteLiteral("        ");

WriteLiteral("<button");

WriteLiteral(" type=\"submit\"");

WriteAttribute("class", Tuple.Create(" class=\"", 3380), Tuple.Create("\"", 3412)
            
            #line 121 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 3388), Tuple.Create("btn", 3388), true)
, Tuple.Create(Tuple.Create(" ", 3391), Tuple.Create("btn-login", 3392), true)
, Tuple.Create(Tuple.Create(" ", 3401), Tuple.Create(hiddenPrintAll, 3402), false)
);

WriteLiteral(">");

            
            #line 121 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                                                            Write(_("Sign in"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 122 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n  </form>\r\n  ");

WriteLiteral("<div");

WriteLiteral(" class=\"right num-keypad\"");

WriteLiteral(">\r\n    ");

WriteLiteral("<img");

WriteAttribute("class", Tuple.Create(" class=\"", 3512), Tuple.Create("\"", 3548)
            
            #line 125 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 3520), Tuple.Create<System.Object, System.Int32>(Model.ShowPin ? "hidden" : ""
            
            #line default
            #line hidden
, 3520), false)
);

WriteAttribute("src", Tuple.Create(" src=\"", 3549), Tuple.Create("\"", 3590)
            
            #line 125 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 3555), Tuple.Create<System.Object, System.Int32>(rootPath
            
            #line default
            #line hidden
, 3555), false)
, Tuple.Create(Tuple.Create("", 3560), Tuple.Create("/Content/Terminal/img/card.png", 3560), true)
);

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" />\r\n\r\n    ");

WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 3624), Tuple.Create("\"", 3648)
            
            #line 127 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 3632), Tuple.Create("body-cnt", 3632), true)
, Tuple.Create(Tuple.Create(" ", 3640), Tuple.Create(divPinClass, 3641), false)
);

WriteLiteral(">\r\n      ");

WriteLiteral("<div");

WriteLiteral(" id=\"lineone\"");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"1\"");

WriteLiteral(">\r\n          <div>\r\n            <span>1</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"2\"");

WriteLiteral(">\r\n          <div>\r\n            <span>2</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"3\"");

WriteLiteral(">\r\n          <div>\r\n            <span>3</span>\r\n          </div>\r\n        </" +
"div>\r\n      </div>\r\n      ");

WriteLiteral("<div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"4\"");

WriteLiteral(">\r\n          <div>\r\n            <span>4</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"5\"");

WriteLiteral(">\r\n          <div>\r\n            <span>5</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"6\"");

WriteLiteral(">\r\n          <div>\r\n            <span>6</span>\r\n          </div>\r\n        </" +
"div>\r\n      </div>\r\n      ");

WriteLiteral("<div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"7\"");

WriteLiteral(">\r\n          <div>\r\n            <span>7</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"8\"");

WriteLiteral(">\r\n          <div>\r\n            <span>8</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"9\"");

WriteLiteral(">\r\n          <div>\r\n            <span>9</span>\r\n          </div>\r\n        </" +
"div>\r\n      </div>\r\n      ");

WriteLiteral("<div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"clear\"");

WriteLiteral(">\r\n          <div>\r\n            <span>\r\n              ");

WriteLiteral("<img");

WriteLiteral(" class=\"keypad-img\"");

WriteLiteral(" draggable=\"false\"");

WriteAttribute("src", Tuple.Create(" src=\"", 5030), Tuple.Create("\"", 5079)
            
            #line 188 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 5036), Tuple.Create<System.Object, System.Int32>(rootPath
            
            #line default
            #line hidden
, 5036), false)
, Tuple.Create(Tuple.Create("", 5041), Tuple.Create("/Content/terminal/img/keypad-clear.png", 5041), true)
);

WriteLiteral(" />\r\n            </span>\r\n          </div>\r\n        </div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"0\"");

WriteLiteral(">\r\n          <div>\r\n            <span>0</span>\r\n          </div>\r\n        </" +
"div>\r\n        ");

WriteLiteral("<div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-target=\"");

            
            #line 196 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                        Write(Model.UseJsLogin ? "-" : "loginForm");

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-val=\"submit\"");

WriteLiteral(">\r\n          <div>\r\n            <span>\r\n              ");

WriteLiteral("<img");

WriteLiteral(" class=\"keypad-img\"");

WriteLiteral(" draggable=\"false\"");

WriteAttribute("src", Tuple.Create(" src=\"", 5446), Tuple.Create("\"", 5492)
            
            #line 199 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
, Tuple.Create(Tuple.Create("", 5452), Tuple.Create<System.Object, System.Int32>(rootPath
            
            #line default
            #line hidden
, 5452), false)
, Tuple.Create(Tuple.Create("", 5457), Tuple.Create("/Content/terminal/img/keypad-ok.png", 5457), true)
);

WriteLiteral(" />\r\n            </span>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </d" +
"iv>\r\n\r\n  </div>\r\n\r\n\r\n</main>\r\n\r\n");

            
            #line 209 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
     if (Model.UseJsLogin) { 
            
            #line default
            #line hidden
            
            #line 210 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
Write(Html.Partial("LoginScript"));

            
            #line default
            #line hidden
WriteLiteral("<script>\r\n  function sendLogin() {\r\n    var pin = document.getElementById(\"pin\")." +
"value;\r\n    var login = document.getElementById(\"login\").value;\r\n    var passw" +
"ord = document.getElementById(\"password\").value;\r\n    var printall = document" +
".getElementById(\"printall\").value;\r\n    var data = { PIN: pin, Login: login, Pa" +
"ssword: password, PrintAll: printall };\r\n    var xmlHttp = new XMLHttpRequest();" +
"\r\n    xmlHttp.onreadystatechange = function () {\r\n      var status = document.g" +
"etElementById(\'serverStatus\');\r\n      if (xmlHttp.readyState == 4) {\r\n        " +
"if (xmlHttp.status == 200) {\r\n          if (xmlHttp.responseText === \'\"ok\"\')\r\n   " +
"         handleSuccessfullAuthentication();\r\n          else\r\n            $(" +
"\"#login-errors\").removeClass(\"hidden\");\r\n        } else {\r\n          status." +
"style.background = \'red\';\r\n        }\r\n      } else {\r\n        status.style.bac" +
"kground = \'yellow\';\r\n      }\r\n    };\r\n    xmlHttp.onerror = function () {\r\n  " +
"    $(\"#connection-errors\").removeClass(\"hidden\");\r\n    }\r\n    xmlHttp.ontimeo" +
"ut = xmlHttp.onerror;\r\n    $(\"#login-errors\").addClass(\"hidden\");\r\n    $(\"#connec" +
"tion-errors\").addClass(\"hidden\");\r\n    xmlHttp.open(\'POST\', \'");

            
            #line 233 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
                 Write(Url.Action(Model.LoginAction, "Authentication"));

            
            #line default
            #line hidden
WriteLiteral("\', true);\r\n    xmlHttp.timeout = 5000;\r\n    xmlHttp.setRequestHeader(\'Content-Type" +
"\', \'application/json\');\r\n    xmlHttp.withCredentials = true;\r\n    xmlHttp.send(" +
"JSON.stringify(data));\r\n  }\r\n</script>\r\n");

            
            #line 239 "C:\development\ZenmeBex.Web\Areas\Terminal\Views\Authentication\LoginForm.cshtml"
     } 
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
