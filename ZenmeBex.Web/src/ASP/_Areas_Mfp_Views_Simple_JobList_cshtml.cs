#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Security;
    using System.Web.Routing;
    using System.Web.WebPages.Html;
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.Web;
    
    #line 1 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 2 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 3 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 4 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    using i18n;
    
    #line 5 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 6 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 7 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    using ZenmeBex.Analyzer;
    
    #line 8 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    using ZenmeBex.Contracts;
    
    #line 9 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 10 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 11 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 12 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    using ZenmeBex.Web.Models;
    
    #line 13 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 14 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 15 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 16 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 17 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    
    #line 18 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Simple/JobList.cshtml")]
    public class _Areas_Mfp_Views_Simple_JobList_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.SimpleViewModel>
    {
        public _Areas_Mfp_Views_Simple_JobList_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("<cloudUiDescription");

WriteLiteral(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"");

WriteLiteral(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");

WriteLiteral(" defaultScreen=\"jobs\"");

WriteAttribute("name", Tuple.Create(" name=\"", 194), Tuple.Create("\"", 232)
, Tuple.Create(Tuple.Create("", 201), Tuple.Create("odTerminal", 201), true)
, Tuple.Create(Tuple.Create("", 211), Tuple.Create<System.Object, System.Int32>(DateTime.Now.Ticks
, 211), false)
);

WriteLiteral(" xmlns=\"http://www.hp.com/schemas/imaging/cnx/sip/cloudui/2010/6/10\"");

WriteAttribute("base", Tuple.Create(" base=\"", 301), Tuple.Create("\"", 321)
, Tuple.Create(Tuple.Create("", 308), Tuple.Create<System.Object, System.Int32>(ViewBag.Base
, 308), false)
);

WriteLiteral(">\r\n  <parameter");

WriteLiteral(" name=\"duplex\"");

WriteLiteral(" type=\"single\"");

WriteLiteral(" />\r\n  <parameter");

WriteLiteral(" name=\"bw\"");

WriteLiteral(" type=\"single\"");

WriteLiteral(" />\r\n  <parameter");

WriteLiteral(" name=\"jobs\"");

WriteLiteral(" type=\"array\"");

WriteLiteral(" />\r\n  <screen");

WriteLiteral(" id=\"jobs\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 505), Tuple.Create("\"", 529)
, Tuple.Create(Tuple.Create("", 517), Tuple.Create<System.Object, System.Int32>(Model.Title
, 517), false)
);

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"altOk\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 560), Tuple.Create("\"", 587)
, Tuple.Create(Tuple.Create("", 572), Tuple.Create<System.Object, System.Int32>(_("Finishing")
, 572), false)
);

WriteLiteral(" href=\"#settings\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 632), Tuple.Create("\"", 655)
, Tuple.Create(Tuple.Create("", 644), Tuple.Create<System.Object, System.Int32>(_("Print")
, 644), false)
);

WriteLiteral(" href=\"Simple/StartPrint\"");

WriteLiteral(" httpMethod=\"POST\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 731), Tuple.Create("\"", 753)
, Tuple.Create(Tuple.Create("", 743), Tuple.Create<System.Object, System.Int32>(_("Back")
, 743), false)
);

WriteLiteral(" href=\"Simple/Index?screen=print\"");

WriteLiteral(" />\r\n");

            
            #line 23 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
       if (Model.Jobs.Count > 0) { 
            
            #line default
            #line hidden
WriteLiteral("      <list");

WriteLiteral(" view=\"vert1ColTxtOnly\"");

WriteLiteral(" param=\"jobs\"");

WriteLiteral(" kind=\"multi\"");

WriteLiteral(" allowSelectAll=\"true\"");

WriteLiteral(">\r\n");

            
            #line 25 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
         foreach (var c in Model.Jobs) { 
            
            #line default
            #line hidden
WriteLiteral("          <item");

WriteAttribute("value", Tuple.Create(" value=\"", 985), Tuple.Create("\"", 1001)
, Tuple.Create(Tuple.Create("", 993), Tuple.Create<System.Object, System.Int32>(c.Id
, 993), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1002), Tuple.Create("\"", 1025)
, Tuple.Create(Tuple.Create("", 1014), Tuple.Create<System.Object, System.Int32>(c.Title
, 1014), false)
);

WriteLiteral(" />\r\n");

            
            #line 27 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
         } 
            
            #line default
            #line hidden
WriteLiteral("      </list>\r\n");

            
            #line 29 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
       } else { 
            
            #line default
            #line hidden
WriteLiteral("      <static");

WriteLiteral(" location=\"info\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1110), Tuple.Create("\"", 1153)
, Tuple.Create(Tuple.Create("", 1122), Tuple.Create<System.Object, System.Int32>(_("No Print Job is available")
, 1122), false)
);

WriteLiteral(" />\r\n");

            
            #line 31 "..\..\Areas\Mfp\Views\Simple\JobList.cshtml"
       } 
            
            #line default
            #line hidden
WriteLiteral("  </screen>\r\n  <screen");

WriteLiteral(" id=\"settings\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1235), Tuple.Create("\"", 1262)
, Tuple.Create(Tuple.Create("", 1247), Tuple.Create<System.Object, System.Int32>(_("Finishing")
, 1247), false)
);

WriteLiteral(" />\r\n    <form>\r\n      <chkBox");

WriteLiteral(" param=\"bw\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1304), Tuple.Create("\"", 1340)
, Tuple.Create(Tuple.Create("", 1316), Tuple.Create<System.Object, System.Int32>(__("Force Black&white")
, 1316), false)
);

WriteLiteral(" />\r\n      <chkBox");

WriteLiteral(" param=\"duplex\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1374), Tuple.Create("\"", 1404)
, Tuple.Create(Tuple.Create("", 1386), Tuple.Create<System.Object, System.Int32>(_("Force Duplex")
, 1386), false)
);

WriteLiteral(" />\r\n    </form>\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1445), Tuple.Create("\"", 1468)
, Tuple.Create(Tuple.Create("", 1457), Tuple.Create<System.Object, System.Int32>(_("Print")
, 1457), false)
);

WriteLiteral(" href=\"Simple/StartPrint\"");

WriteLiteral(" httpMethod=\"POST\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"altOk\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1542), Tuple.Create("\"", 1570)
, Tuple.Create(Tuple.Create("", 1554), Tuple.Create<System.Object, System.Int32>(_("Print jobs")
, 1554), false)
);

WriteLiteral(" href=\"#jobs\"");

WriteLiteral(" />\r\n  </screen>\r\n</cloudUiDescription>\r\n");

        }
    }
}
#pragma warning restore 1591
