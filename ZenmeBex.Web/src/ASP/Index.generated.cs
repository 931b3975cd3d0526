namespace ASP
{
	#line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Scan/Index.cshtml")]
    public class _Areas_Mfp_Views_Scan_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.HomeScanViewModel>
    {
        public _Areas_Mfp_Views_Scan_Index_cshtml()
        {
        }
        public override void Execute()
        {
ViewBag.Title = _( "Scan flows list");
WriteLiteral("\r\n\r\n<h2>");

            
            #line 6 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
 Write(_("Select your scanning workflow..."));

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

            
            #line 8 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
 if (Model.Workflows.Count == 0)
{
    
            
            #line default
            #line hidden
WriteLiteral(" <h3>");

            
            #line 10 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
Write(_("Sadly, you have no workflows define. You can define them via web of Zenmebex. For more information, contact your IT Support."));

            
            #line default
            #line hidden
WriteLiteral("</h3> \r\n");

            
            #line 11 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("<div");

WriteLiteral(" id=\"workflows\"");

WriteLiteral(">  \r\n");

            
            #line 13 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
    

            
            #line default
            #line hidden
            
            #line 13 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
     foreach (ZenmeBex.Contracts.Entities.ScanFlow flow in Model.Workflows)
    {

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 419), Tuple.Create("\"", 477)
            
            #line 15 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
, Tuple.Create(Tuple.Create("", 426), Tuple.Create<System.Object, System.Int32>(Url.Action("FlowDetail", new { id = flow.Id })
            
            #line default
            #line hidden
, 426), false)
);

WriteLiteral(" class=\"tile\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"image-wrapper\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 529), Tuple.Create("\"", 612)
            
            #line 16 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
     , Tuple.Create(Tuple.Create("", 535), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/skin/flow/{0}.gif", flow.Icon))
            
            #line default
            #line hidden
, 535), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 613), Tuple.Create("\"", 633)
            
            #line 16 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
                                                           , Tuple.Create(Tuple.Create("", 619), Tuple.Create<System.Object, System.Int32>(flow.Name
            
            #line default
            #line hidden
, 619), false)
);

WriteLiteral("/></div>\r\n    <div");

WriteLiteral(" class=\"app-label\"");

WriteLiteral(">");

            
            #line 17 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
                                              Write(flow.Name);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n  </a>\r\n");

            
            #line 19 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n");

            
            #line 21 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
 if (Model.Page > 0)
{

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 742), Tuple.Create("\"", 800)
            
            #line 23 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
, Tuple.Create(Tuple.Create("", 749), Tuple.Create<System.Object, System.Int32>(Url.Action("index", new { Page = Model.Page -1 })
            
            #line default
            #line hidden
, 749), false)
);

WriteLiteral(" id=\"previous-page\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 840), Tuple.Create("\"", 932)
            
            #line 25 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
, Tuple.Create(Tuple.Create("", 846), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/up.gif", ViewBag.IconDirectory))
            
            #line default
            #line hidden
, 846), false)
);

WriteLiteral("/></a>\r\n");

            
            #line 26 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 28 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
 if (Model.EnableNext)
{

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 976), Tuple.Create("\"", 1034)
            
            #line 30 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
, Tuple.Create(Tuple.Create("", 983), Tuple.Create<System.Object, System.Int32>(Url.Action("index", new { Page = Model.Page + 1 })
            
            #line default
            #line hidden
, 983), false)
);

WriteLiteral(" id=\"next-page\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1070), Tuple.Create("\"", 1164)
            
            #line 32 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1076), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/down.gif", ViewBag.IconDirectory))
            
            #line default
            #line hidden
, 1076), false)
);

WriteLiteral("/></a>\r\n");

            
            #line 33 "..\..\Areas\Mfp\Views\Scan\Index.cshtml"
}


        }
    }
}
#pragma warning restore 1591
