namespace ASP {
	using System;
	using System.Collections.Generic;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
    using System.IO;
    using System.Linq;
    using System.Web;
	using System.Web.Helpers;
	using System.Web.Mvc;
	using System.Web.Mvc.Ajax;
	using System.Web.Mvc.Html;
	using System.Web.Routing;
	using System.Web.Security;
    using System.Web.UI;
	using System.Web.WebPages;

	using i18n;

	using i18n.MVC3;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Simple/Index.cshtml")]
    public class _Areas_Mfp_Views_Simple_Index_cshtml : i18n.I18NWebViewPage<System.Collections.Generic.List<ZenmeBex.Contracts.Dto.PrintDirectory>> {
        public _Areas_Mfp_Views_Simple_Index_cshtml() {
        }
        public override void Execute() {
WriteLiteral("<cloudUiDescription");

WriteLiteral(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"");

WriteLiteral(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");

WriteLiteral(" defaultScreen=\"menu\"");

WriteLiteral(" name=\"odTerminal\"");

WriteLiteral(" xmlns=\"http://www.hp.com/schemas/imaging/cnx/sip/cloudui/2010/6/10\"");

WriteLiteral(">\r\n  <preFetchImage");

WriteLiteral(" src=\"/Content/startScan_96.png\"");

WriteLiteral(" />\r\n  <preFetchImage");

WriteLiteral(" src=\"/Content/startPrint_60.png\"");

WriteLiteral(" />\r\n  <screen");

WriteLiteral(" id=\"menu\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteLiteral(" labelText=\"ZenmeBex simple terminal\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteLiteral(" labelText=\"Select\"");

WriteLiteral(" href=\"#nothing\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 609), Tuple.Create("\"", 631)
            
            #line 18 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
, Tuple.Create(Tuple.Create("", 621), Tuple.Create<System.Object, System.Int32>(@_("Exit")
            
            #line default
            #line hidden
, 621), false)
);

WriteLiteral(" href=\"control:end\"");

WriteLiteral(" />\r\n    <list");

WriteLiteral(" view=\"horizMultiRowImgTxt\"");

WriteLiteral(" param=\"jobs\"");

WriteLiteral(" kind=\"single\"");

WriteLiteral(">\r\n");

            
            #line 20 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
 foreach (PrintDirectory pd in Model) { 
            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
     var label = pd.State == JobState.Error ? string.Format("{0} ({1})", pd.Name, pd.Count) : __(pd.Name);

            
            #line default
            #line hidden
WriteLiteral("<item");

WriteAttribute("src", Tuple.Create(" src=\"", 901), Tuple.Create("\"", 936)
, Tuple.Create(Tuple.Create("", 907), Tuple.Create("/Content/hp/", 907), true)
            
            #line 23 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
, Tuple.Create(Tuple.Create("", 919), Tuple.Create<System.Object, System.Int32>(pd.State
            
            #line default
            #line hidden
, 919), false)
, Tuple.Create(Tuple.Create("", 932), Tuple.Create(".png", 932), true)
);

WriteAttribute("href", Tuple.Create(" href=\"", 937), Tuple.Create("\"", 996)
, Tuple.Create(Tuple.Create("", 944), Tuple.Create("Simple/JobList?State=", 944), true)
            
            #line 23 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
               , Tuple.Create(Tuple.Create("", 965), Tuple.Create<System.Object, System.Int32>(pd.State
            
            #line default
            #line hidden
, 965), false)
, Tuple.Create(Tuple.Create("", 978), Tuple.Create("&amp;id=", 978), true)
            
            #line 23 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
                    , Tuple.Create(Tuple.Create("", 986), Tuple.Create<System.Object, System.Int32>(pd.Id
            
            #line default
            #line hidden
, 986), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 997), Tuple.Create("\"", 1015)
            
            #line 23 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
                                   , Tuple.Create(Tuple.Create("", 1009), Tuple.Create<System.Object, System.Int32>(label
            
            #line default
            #line hidden
, 1009), false)
);

WriteLiteral(" />\r\n");

            
            #line 24 "..\..\Areas\Mfp\Views\Simple\Index.cshtml"
 } 
            
            #line default
            #line hidden
WriteLiteral("    </list>\r\n  </screen>\r\n  <screen");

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
