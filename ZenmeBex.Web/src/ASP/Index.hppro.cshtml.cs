namespace ASP
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Web.Security;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.WebPages;
    using Microsoft.CSharp.RuntimeBinder;
    using ZenmeBex.Contracts.Entities;
    using B = System.Globalization.CultureInfo;
    using A = System.Threading.Thread;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using ZenmeBex;
    #line 1 "..\..\Areas\Mfp\Views\Simple\Index.hppro.cshtml"
    using ZenmeBex.Contracts.Dto;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Simple/Index.hppro.cshtml")]
    public class _Areas_Mfp_Views_Simple_Index_hppro_cshtml : i18n.I18NWebViewPage<System.Collections.Generic.List<ZenmeBex.Contracts.Dto.PrintDirectory>>
    {
        public _Areas_Mfp_Views_Simple_Index_hppro_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("<cloudUiDescription");

WriteLiteral(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"");

WriteLiteral(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");

WriteAttribute("defaultScreen", Tuple.Create(" defaultScreen=\"", 208), Tuple.Create("\"", 239)
            , Tuple.Create(Tuple.Create("", 224), Tuple.Create<System.Object, System.Int32>(ViewBag.Screen
            , 224), false)
);

WriteAttribute("name", Tuple.Create(" name=\"", 240), Tuple.Create("\"", 278)
            , Tuple.Create(Tuple.Create("", 247), Tuple.Create("odTerminal", 247), true)
            , Tuple.Create(Tuple.Create("", 257), Tuple.Create<System.Object, System.Int32>(System.DateTime.Now.Ticks
            , 257), false)
);

WriteLiteral(" xmlns=\"http://www.hp.com/schemas/imaging/cnx/sip/cloudui/2010/6/10\"");


WriteAttribute("base", Tuple.Create(" base=\"", 347), Tuple.Create("\"", 367)
            , Tuple.Create(Tuple.Create("", 354), Tuple.Create<System.Object, System.Int32>(ViewBag.Base
            , 354), false)
);

WriteLiteral(">\r\n  <screen");

WriteLiteral(" id=\"menu\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 423), Tuple.Create("\"", 459)
            , Tuple.Create(Tuple.Create("", 435), Tuple.Create("ZenmeBex", 435), true)
            , Tuple.Create(Tuple.Create(" ", 444), Tuple.Create<System.Object, System.Int32>(_("Terminal")
            , 445), false)
);

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteLiteral(" labelText=\"Select\"");

WriteLiteral(" href=\"#nothing\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 554), Tuple.Create("\"", 576)
            , Tuple.Create(Tuple.Create("", 566), Tuple.Create<System.Object, System.Int32>(_("Exit")
            , 566), false)
);

WriteLiteral(" href=\"control:end\"");

WriteLiteral(" />\r\n    <list");

WriteLiteral(" view=\"horizMultiRowImgTxt\"");

WriteLiteral(" kind=\"single\"");

WriteLiteral(">\r\n      <item");

WriteLiteral(" src=\"/Content/hp/Scan.png\"");

WriteLiteral(" href=\"/Simple/FlowList\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 716), Tuple.Create("\"", 738)
            , Tuple.Create(Tuple.Create("", 728), Tuple.Create<System.Object, System.Int32>(_("Scan")
            , 728), false)
);

WriteLiteral(" />\r\n      <item");

WriteLiteral(" src=\"/Content/hp/Print.png\"");

WriteLiteral(" href=\"#print\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 797), Tuple.Create("\"", 820)
            , Tuple.Create(Tuple.Create("", 809), Tuple.Create<System.Object, System.Int32>(_("Print")
            , 809), false)
);

WriteLiteral(" />\r\n    </list>\r\n  </screen>\r\n  <screen");

WriteLiteral(" id=\"print\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 905), Tuple.Create("\"", 941)
            , Tuple.Create(Tuple.Create("", 917), Tuple.Create("ZenmeBex", 917), true)
            , Tuple.Create(Tuple.Create(" ", 926), Tuple.Create<System.Object, System.Int32>(_("Terminal")
            , 927), false)
);

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteLiteral(" labelText=\"Select\"");

WriteLiteral(" href=\"#nothing\"");

WriteLiteral(" />\r\n");

            
            #line 18 "..\..\Areas\Mfp\Views\Simple\Index.hppro.cshtml"
  
                if (ViewBag.ShowScan)
                {

            
            #line default
            #line hidden
WriteLiteral("      <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1073), Tuple.Create("\"", 1095)
            , Tuple.Create(Tuple.Create("", 1085), Tuple.Create<System.Object, System.Int32>(_("Back")
            , 1085), false)
);

WriteLiteral(" href=\"#menu\"");

WriteLiteral(" />\r\n");

            
            #line 22 "..\..\Areas\Mfp\Views\Simple\Index.hppro.cshtml"
                }
                else
                {

            
            #line default
            #line hidden
WriteLiteral("      <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1167), Tuple.Create("\"", 1189)
            , Tuple.Create(Tuple.Create("", 1179), Tuple.Create<System.Object, System.Int32>(_("Exit")
            , 1179), false)
);

WriteLiteral(" href=\"control:end\"");

WriteLiteral(" />\r\n");

            
            #line 26 "..\..\Areas\Mfp\Views\Simple\Index.hppro.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("    <list");

WriteLiteral(" view=\"horizMultiRowImgTxt\"");

WriteLiteral(" kind=\"single\"");

WriteLiteral(">\r\n");

            
            #line 28 "..\..\Areas\Mfp\Views\Simple\Index.hppro.cshtml"
  
                foreach (var job in Model)
                {
                    var m = job.State == JobState.Scanned
                        ? string.Format("{0} ({1})", job.Name, job.Count) : __(job.Name);

            
            #line default
            #line hidden
WriteLiteral("<item");

WriteAttribute("src", Tuple.Create(" src=\"", 1453), Tuple.Create("\"", 1488)
            , Tuple.Create(Tuple.Create("", 1459), Tuple.Create("/Content/hp/", 1459), true)
            , Tuple.Create(Tuple.Create("", 1471), Tuple.Create<System.Object, System.Int32>(job.State
            , 1471), false)
            , Tuple.Create(Tuple.Create("", 1484), Tuple.Create(".png", 1484), true)
);

WriteAttribute("href", Tuple.Create(" href=\"", 1489), Tuple.Create("\"", 1549)
            , Tuple.Create(Tuple.Create("", 1496), Tuple.Create("/Simple/JobList?State=", 1496), true)
            , Tuple.Create(Tuple.Create("", 1518), Tuple.Create<System.Object, System.Int32>(job.State
            , 1518), false)
            , Tuple.Create(Tuple.Create("", 1531), Tuple.Create("&amp;id=", 1531), true)
            , Tuple.Create(Tuple.Create("", 1539), Tuple.Create<System.Object, System.Int32>(job.Id
            , 1539), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1550), Tuple.Create("\"", 1568)
            , Tuple.Create(Tuple.Create("", 1562), Tuple.Create<System.Object, System.Int32>(m
            , 1562), false)
);

WriteLiteral(" />\r\n");

            
            #line 33 "..\..\Areas\Mfp\Views\Simple\Index.hppro.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("    </list>\r\n  </screen>\r\n  <screen");

WriteLiteral(" id=\"capture\"");

WriteLiteral(">\r\n    <autoLink");

WriteLiteral(" timeout=\"0\"");

WriteLiteral(" href=\"Simple/FlowList\"");

WriteLiteral(" />\r\n  </screen>\r\n  <screen");

WriteLiteral(" id=\"nothing\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteLiteral(" labelText=\"There is nothing\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"context\"");

WriteLiteral(" labelText=\"Back\"");

WriteLiteral(" href=\"#menu\"");

WriteLiteral(" />\r\n  </screen>\r\n</cloudUiDescription>\r\n");

        }
    }
}
#pragma warning restore 1591
