namespace ASP {
    using i18n;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax
    ;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security
    ;
    using System.Web.UI
    ;
    using System.Web.WebPages
    ;
    using ZenmeBex.Web.Areas.Mfp.Models
    ;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Scan/ListSelect.cshtml")]
    public class _Areas_Mfp_Views_Scan_ListSelect_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.ListSelectViewModel> {
        public _Areas_Mfp_Views_Scan_ListSelect_cshtml() {
        }
        public override void Execute() {

ViewBag.Title = _("List item selection");

WriteLiteral("\r\n");




WriteLiteral("\r\n<ul");

WriteLiteral(" id=\"range-of-letters\"");

WriteLiteral(">\r\n  <li>");

            
            #line 11 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
 Write(Html.ActionLink(__("ALL"), "ListSelect", new { key = Model.Key}, new { @class = string.Format("list-shortcut{0}", string.IsNullOrEmpty(Model.Filter) ? " active" : "") }));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");


            
            #line 12 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
   foreach (var letter in Model.FirstLetters.Where(e => !string.IsNullOrEmpty(e)))
  { 

            
            #line default
            #line hidden
WriteLiteral("    <li>");

            
            #line 13 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
   Write(Html.ActionLink(letter, "ListSelect", new {key = Model.Key, page = 0, filter = letter}, new { @class = string.Format("list-shortcut{0}", Model.Filter == letter ? " active" : "") }));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");


            
            #line 14 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("</ul>\r\n\r\n<div");

WriteLiteral(" id=\"user-list\"");

WriteLiteral(">\r\n");


            
            #line 18 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  foreach (var item in Model.Options) { 

            
            #line default
            #line hidden
WriteLiteral("    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 701), Tuple.Create("\"", 780)
, Tuple.Create(Tuple.Create("", 708), Tuple.Create<System.Object, System.Int32>(Url.Action("ListSelected", new {key = Model.Key, code = item.Value})
, 708), false)
);

WriteLiteral(" class=\"btn\"");

WriteLiteral(">");

            
            #line 19 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
                                                           Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 20 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
   if (!string.IsNullOrEmpty(item.Info))
  { 

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 21 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
                                   Write(item.Info);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");


            
            #line 22 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("    </a>\r\n");


            
            #line 24 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n");


            
            #line 27 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  if (Model.Page > 0) { 

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 967), Tuple.Create("\"", 1093)
, Tuple.Create(Tuple.Create("", 974), Tuple.Create<System.Object, System.Int32>(Url.Action("ListSelect", new { key = Model.Key, page = Model.Page - 1, filter = Model.Filter, search = Model.Search})
, 974), false)
);

WriteLiteral(" id=\"previous-page\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1133), Tuple.Create("\"", 1225)
, Tuple.Create(Tuple.Create("", 1139), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/up.gif", ViewBag.IconDirectory))
, 1139), false)
);

WriteLiteral("/></a>\r\n");


            
            #line 28 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("\r\n<a");

WriteLiteral(" href=\"javascript:xKeyboard();\"");

WriteLiteral(" id=\"search\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1304), Tuple.Create("\"", 1398)
, Tuple.Create(Tuple.Create("", 1310), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/Find.gif", ViewBag.IconDirectory))
, 1310), false)
);

WriteLiteral("/></a>\r\n\r\n");

            
            #line 30 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
Write(Html.Partial("_search"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


            
            #line 32 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  if (Model.EnableNext) { 

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1468), Tuple.Create("\"", 1594)
, Tuple.Create(Tuple.Create("", 1475), Tuple.Create<System.Object, System.Int32>(Url.Action("ListSelect", new { key = Model.Key, page = Model.Page + 1, filter = Model.Filter, search = Model.Search})
, 1475), false)
);

WriteLiteral(" id=\"next-page\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1630), Tuple.Create("\"", 1724)
, Tuple.Create(Tuple.Create("", 1636), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/down.gif", ViewBag.IconDirectory))
, 1636), false)
);

WriteLiteral("/></a>\r\n");


            
            #line 34 "..\..\Areas\Mfp\Views\Scan\ListSelect.cshtml"
  }

            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
