namespace ASP
{
    using i18n;
    using ZenmeBex.Contracts.Dto;
    using RazorGenerator.Mvc;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0"), PageVirtualPath("~/Areas/Mfp/Views/Simple/FlowList.cshtml")]
    public class _Areas_Mfp_Views_Simple_FlowList_cshtml : I18NWebViewPage<List<ScanFlowFullDto>>
    {
        public override void Execute()
        {
            WriteLiteral("<cloudUiDescription");

WriteLiteral(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"");

WriteLiteral(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");

WriteLiteral(" defaultScreen=\"menu\"");

WriteAttribute("name", Tuple.Create(" name=\"", 201), Tuple.Create("\"", 239)
, Tuple.Create(Tuple.Create("", 208), Tuple.Create("odTerminal", 208), true)
, Tuple.Create(Tuple.Create(" ", 218), Tuple.Create<System.Object, System.Int32>(DateTime.Now.Ticks
, 218), false)
);

WriteLiteral(" xmlns=\"http://www.hp.com/schemas/imaging/cnx/sip/cloudui/2010/6/10\"");

WriteAttribute("base", Tuple.Create(" base=\"", 308), Tuple.Create("\"", 328)
, Tuple.Create(Tuple.Create("", 315), Tuple.Create<System.Object, System.Int32>(ViewBag.Base
, 315), false)
);

            WriteLiteral(">\r\n  <screen");

WriteLiteral(" id=\"menu\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 384), Tuple.Create("\"", 416)
, Tuple.Create(Tuple.Create("", 396), Tuple.Create("ZenmeBex", 396), true)
, Tuple.Create(Tuple.Create(" ", 405), Tuple.Create<System.Object, System.Int32>(_("Scan")
, 406), false)
);

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteLiteral(" labelText=\"Select\"");

WriteLiteral(" href=\"#nothing\"");

WriteLiteral(" />\r\n");

            
            #line 3 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
     if (ViewBag.ShowPrint || ViewBag.ShowCloud)
    {
        
            
            #line default
            #line hidden
            WriteLiteral("      <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 570), Tuple.Create("\"", 592)
, Tuple.Create(Tuple.Create("", 582), Tuple.Create<System.Object, System.Int32>(_("Back")
, 582), false)
);

WriteLiteral(" href=\"Simple/Index\"");

WriteLiteral(" />\r\n");

            
            #line 5 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
    }
    else
    {
        
            
            #line default
            #line hidden
            WriteLiteral("      <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 671), Tuple.Create("\"", 693)
, Tuple.Create(Tuple.Create("", 683), Tuple.Create<System.Object, System.Int32>(_("Exit")
, 683), false)
);

WriteLiteral(" href=\"control:end\"");

WriteLiteral(" />\r\n");

            
            #line 7 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 9 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
     if (Model.Count > 0)
    {

            
            #line default
            #line hidden
            WriteLiteral("      <list");

WriteLiteral(" view=\"horizMultiRowImgTxt\"");

WriteLiteral(" param=\"jobs\"");

WriteLiteral(" kind=\"single\"");

WriteLiteral(">\r\n");

            
            #line 11 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
        foreach (var flow in Model)
        {

            
            #line default
            #line hidden
            WriteLiteral("          <item");

WriteAttribute("src", Tuple.Create(" src=\"", 893), Tuple.Create("\"", 933)
, Tuple.Create(Tuple.Create("", 899), Tuple.Create("/Content/hp/flows/", 899), true)
, Tuple.Create(Tuple.Create("", 917), Tuple.Create<System.Object, System.Int32>(flow.Icon
, 917), false)
, Tuple.Create(Tuple.Create("", 929), Tuple.Create(".png", 929), true)
);

WriteAttribute("href", Tuple.Create(" href=\"", 934), Tuple.Create("\"", 994)
, Tuple.Create(Tuple.Create("", 941), Tuple.Create("/Simple/FlowDetail/?id=", 941), true)
, Tuple.Create(Tuple.Create("", 964), Tuple.Create<System.Object, System.Int32>(flow.Id
, 964), false)
, Tuple.Create(Tuple.Create("", 972), Tuple.Create("&amp;max={$maxFormEls}", 972), true)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 995), Tuple.Create("\"", 1017)
, Tuple.Create(Tuple.Create("", 1007), Tuple.Create<System.Object, System.Int32>(flow.Name
, 1007), false)
);

WriteLiteral(" />\r\n");

            
            #line 14 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
        }

            
            #line default
            #line hidden
            WriteLiteral("      </list>\r\n");

            
            #line 16 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
    }
    else
    { 
            
            #line default
            #line hidden
            WriteLiteral("      <static");

WriteLiteral(" location=\"info\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1102), Tuple.Create("\"", 1149)
, Tuple.Create(Tuple.Create("", 1114), Tuple.Create<System.Object, System.Int32>(_("No Scan Workflow is available")
, 1114), false)
);

WriteLiteral(" />\r\n");

            
            #line 19 "..\..\Areas\Mfp\Views\Simple\FlowList.cshtml"
    }

            
            #line default
            #line hidden
            WriteLiteral("  </screen>\r\n  <screen");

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
