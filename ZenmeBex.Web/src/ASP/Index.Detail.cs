namespace ASP {
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using i18n.Helpers;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Print/Index.cshtml")]
    public class _Areas_Mfp_Views_Print_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.HomePrintViewModel> {
        public System.Web.WebPages.HelperResult Connector(ZenmeBex.Contracts.Entities.JobState state) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                WriteLiteralTo(__razor_helper_writer, @"  <li><a");
                
                WriteAttributeTo(__razor_helper_writer, @"class", Tuple.Create(" class=\"", 284), Tuple.Create("\"", 382), 
                Tuple.Create(Tuple.Create("", 292), Tuple.Create<System.Object, System.Int32>(string.Format("list-shortcut{0} auto-width", (base.Model.Connector == state ? " active" : "")), 292), false)
                );
                
                WriteAttributeTo(__razor_helper_writer, @"onclick", Tuple.Create(" onclick=\"", 383), Tuple.Create("\"", 429), 
                Tuple.Create(Tuple.Create("", 393), Tuple.Create("changeConnector(\'", 393), true), 
                Tuple.Create(Tuple.Create("", 410), Tuple.Create<System.Object, System.Int32>(state.ToString(), 410), false), 
                Tuple.Create(Tuple.Create("", 427), Tuple.Create("\')", 427), true)
                );
                
                WriteLiteralTo(__razor_helper_writer, ">");
                
                WriteTo(__razor_helper_writer, base.@_(state.ToString()));
                
                WriteLiteralTo(__razor_helper_writer, "</a></li>\r\n");
            });
            
        }
        
        public override void Execute() {
            ViewBag.Title = "Print list";
            
            ViewBag.GreenButton = "submitFormForJobs('" + base.Url.Action("Print") + "')";
            
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n<ul");

WriteLiteral(" id=\"range-of-letters\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

            Write(Connector(ZenmeBex.Contracts.Entities.JobState.Waiting));
            
            WriteLiteral("\r\n");

WriteLiteral("  ");

            Write(Connector(ZenmeBex.Contracts.Entities.JobState.Printed));
            
            WriteLiteral("\r\n</ul>\r\n\r\n");
            if (base.Model.Jobs.Count == 0)
            {
WriteLiteral("<div");

WriteLiteral(" id=\"user-list\"");

WriteLiteral(">");

    Write(base.@_("No Print Job is available"));

WriteLiteral(".</div>");
}

WriteLiteral("\r\n");
Html.RenderPartial("_Form", Model);

WriteLiteral("\r\n");

WriteLiteral("<div");

WriteLiteral(" id=\"jobs\"");

WriteAttribute("class", Tuple.Create(" class=\"", 723), Tuple.Create("\"", 797), 
Tuple.Create(Tuple.Create("", 731), Tuple.Create("joblist-", 731), true), 
Tuple.Create(Tuple.Create("", 739), Tuple.Create<System.Object, System.Int32>((base.Model.Page == 0 && !base.Model.EnableNext ? "long" : "short"), 739), false)
);

WriteLiteral(">\r\n");
foreach (var job in base.Model.Jobs)
{
    string css = base.Model.IsSelected(job.Id) ? "selected" : "unselected";
    
    
    WriteLiteral("<div");

WriteAttribute("class", Tuple.Create(" class=\"", 917), Tuple.Create("\"", 943), 
Tuple.Create(Tuple.Create("", 925), Tuple.Create("job-row", 925), true), 
Tuple.Create(Tuple.Create(" ", 932), Tuple.Create("job-", 933), true), 
Tuple.Create(Tuple.Create("", 937), Tuple.Create<System.Object, System.Int32>(css, 937), false)
);

WriteAttribute("id", Tuple.Create(" id=\"", 944), Tuple.Create("\"", 960), 
Tuple.Create(Tuple.Create("", 949), Tuple.Create("row-", 949), true), 
Tuple.Create(Tuple.Create("", 953), Tuple.Create<System.Object, System.Int32>(job.Id, 953), false)
);

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 961), Tuple.Create("\"", 995), 
Tuple.Create(Tuple.Create("", 971), Tuple.Create("updateSelection(", 971), true), 
Tuple.Create(Tuple.Create("", 987), Tuple.Create<System.Object, System.Int32>(job.Id, 987), false), 
Tuple.Create(Tuple.Create("", 994), Tuple.Create(")", 994), true)
);

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"job-title\"");

WriteLiteral(">");

                Write(job.Title);

                WriteLiteral("</div>\r\n  <div");

WriteLiteral(" class=\"job-received\"");

WriteLiteral(">");

                     Write(job.Received.ToString("g"));

                                                    WriteLiteral("</div>\r\n  <span");

WriteLiteral(" class=\"job-detail\"");

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 1131), Tuple.Create("\"", 1190), 
Tuple.Create(Tuple.Create("", 1141), Tuple.Create("submitSingleJob(\'", 1141), true), 
Tuple.Create(Tuple.Create("", 1158), Tuple.Create<System.Object, System.Int32>(base.Url.Action("Detail"), 1158), false), 
Tuple.Create(Tuple.Create("", 1179), Tuple.Create("\',", 1179), true), 
Tuple.Create(Tuple.Create(" ", 1181), Tuple.Create<System.Object, System.Int32>(job.Id, 1182), false), 
Tuple.Create(Tuple.Create("", 1189), Tuple.Create(")", 1189), true)
);

WriteLiteral("><span");

WriteLiteral(" class=\"label\"");

WriteLiteral(">");

                                                                                                                                                                                                                                                                     Write(base.@_("Info"));

WriteLiteral("</span></span>\r\n</div>");
}

WriteLiteral("</div>\r\n\r\n");

            
            #line 35 "Areas/Mfp/Views/Print/Index.cshtml"
 if (base.Model.Page > 0) {
            
WriteLiteral("<a");

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 1284), Tuple.Create("\"", 1325), 
Tuple.Create(Tuple.Create("", 1294), Tuple.Create("changePage(\'", 1294), true), 
Tuple.Create(Tuple.Create("", 1306), Tuple.Create<System.Object, System.Int32>((base.Model.Page - 1), 1306), false), 
Tuple.Create(Tuple.Create("", 1323), Tuple.Create("\')", 1323), true)
);

WriteLiteral(" id=\"previous-page\"");

WriteLiteral(" class=\"paging paging-jobs\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1377), Tuple.Create("\"", 1432), 
Tuple.Create(Tuple.Create("", 1383), Tuple.Create<System.Object, System.Int32>(base.Url.Content("~/Content/mfp/skin/setting/up.gif"), 1383), false)
);

WriteLiteral(" alt=\"up\"");

WriteLiteral(" /></a>\r\n");

            
            #line 37 "Areas/Mfp/Views/Print/Index.cshtml"
}
            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 38 "Areas/Mfp/Views/Print/Index.cshtml"
 if (base.Model.EnableNext) {
            
WriteLiteral("<a");

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 1485), Tuple.Create("\"", 1527), 
Tuple.Create(Tuple.Create("", 1495), Tuple.Create("changePage(\'", 1495), true), 
Tuple.Create(Tuple.Create("", 1507), Tuple.Create<System.Object, System.Int32>((base.Model.Page + 1), 1507), false), 
Tuple.Create(Tuple.Create("", 1525), Tuple.Create("\')", 1525), true)
);

WriteLiteral(" id=\"next-page\"");

WriteLiteral(" class=\"paging paging-jobs\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1575), Tuple.Create("\"", 1632), 
Tuple.Create(Tuple.Create("", 1581), Tuple.Create<System.Object, System.Int32>(base.Url.Content("~/Content/mfp/skin/setting/down.gif"), 1581), false)
);

WriteLiteral(" alt=\"down\"");

WriteLiteral(" /></a>");

            
            #line 40 "Areas/Mfp/Views/Print/Index.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 41 "Areas/Mfp/Views/Print/Index.cshtml"
Write(Html.Partial("ForceButtons", Model));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 1703), Tuple.Create("\"", 1747), 
Tuple.Create(Tuple.Create("", 1709), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/print.js"), 1709), false)
);

WriteLiteral("></script>\r\n<script>\r\n  updatePrintActions();\r\n");

WriteLiteral("  ");

            
            #line 45 "Areas/Mfp/Views/Print/Index.cshtml"
Write(Html.Raw(Model.ForceColor != ZenmeBex.Ipp.ColorOption.NotSelected ? string.Format("highlightIcon('cBtn{0}', 'btn-ForceColor');", Model.ForceColor) : string.Empty));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 46 "Areas/Mfp/Views/Print/Index.cshtml"
Write(Html.Raw(Model.ForceSides != ZenmeBex.Ipp.SidesOption.NotSelected ? string.Format("highlightIcon('sBtn{0}', 'btn-ForceSides');", Model.ForceSides) : string.Empty));

            
            #line default
            #line hidden
WriteLiteral("\r\n</script>");

        }
    }
}
#pragma warning restore 1591
