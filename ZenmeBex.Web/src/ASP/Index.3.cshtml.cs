#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Collections.Generic;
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
    using ZenmeBex;
    using ZenmeBex.Analyzer;
    
    #line 2 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Dao;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.InterOp;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Ipp;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Rules;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.ScanBackend;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Web;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Web.Areas;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Web.Areas.Mfp;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    using ZenmeBex.Web.Models;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Project/Index.cshtml")]
    public class _Areas_Mfp_Views_Project_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.ListSelectViewModel>
    {
        public _Areas_Mfp_Views_Project_Index_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
  
    ViewBag.Title = @_("List item selection");

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<ul");

WriteLiteral(" id=\"range-of-letters\"");

WriteLiteral(">\r\n  <li>");

            
            #line 6 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
 Write(Html.ActionLink(@__("ALL"), "Index", new { Model.Key }, new { @class = string.Format("list-shortcut{0}", string.IsNullOrEmpty(Model.Filter) ? " active" : "") }));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");

            
            #line 7 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
     foreach (var letter in Model.FirstLetters.Where(e => !string.IsNullOrEmpty(e)))
    {

            
            #line default
            #line hidden
WriteLiteral("    <li>");

            
            #line 9 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
   Write(Html.ActionLink(letter, "Index", new { Model.Key, Page = 0, Filter = letter }, new { @class = string.Format("list-shortcut{0}", Model.Filter == letter ? " active" : "") }));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");

            
            #line 10 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</ul>\r\n\r\n<div");

WriteLiteral(" id=\"user-list\"");

WriteLiteral(">\r\n");

            
            #line 14 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
     foreach (var item in Model.Options)
    {

            
            #line default
            #line hidden
WriteLiteral("    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 691), Tuple.Create("\"", 773)
            
            #line 16 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
, Tuple.Create(Tuple.Create("", 698), Tuple.Create<System.Object, System.Int32>(Url.Action("ProjectSelected", new { Model.Key, Selected = item.Value })
            
            #line default
            #line hidden
, 698), false)
);

WriteLiteral(" class=\"btn\"");

WriteLiteral(">");

            
            #line 16 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
                                                                                             Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 17 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
        if (!string.IsNullOrEmpty(item.Info))
        {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 18 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
                                      Write(item.Info);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 19 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </a>\r\n");

            
            #line 21 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n");

            
            #line 24 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
 if (Model.Page > 0)
{

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 960), Tuple.Create("\"", 1081)
            
            #line 26 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
, Tuple.Create(Tuple.Create("", 967), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", new { Model.Key, Page = Model.Page - 1, Model.Filter, Model.Search })
            
            #line default
            #line hidden
, 967), false)
);

WriteLiteral(" id=\"previous-page\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1121), Tuple.Create("\"", 1213)
, Tuple.Create(Tuple.Create("", 1127), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/up.gif", ViewBag.IconDirectory))
, 1127), false)
);

WriteLiteral("/></a>\r\n");

            
            #line 27 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n<a");

WriteLiteral(" href=\"javascript:xKeyboard();\"");

WriteLiteral(" id=\"search\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1292), Tuple.Create("\"", 1386)
, Tuple.Create(Tuple.Create("", 1298), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/Find.gif", ViewBag.IconDirectory))
, 1298), false)
);

WriteLiteral("/></a>\r\n\r\n");

            
            #line 31 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
Write(Html.Partial("_search"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 33 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
 if (Model.EnableNext)
{

            
            #line default
            #line hidden
WriteLiteral("  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1456), Tuple.Create("\"", 1577)
            
            #line 35 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1463), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", new { Model.Key, Page = Model.Page + 1, Model.Filter, Model.Search })
            
            #line default
            #line hidden
, 1463), false)
);

WriteLiteral(" id=\"next-page\"");

WriteLiteral(" class=\"paging\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 1613), Tuple.Create("\"", 1707)
, Tuple.Create(Tuple.Create("", 1619), Tuple.Create<System.Object, System.Int32>(Url.Content(string.Format("~/Content/mfp/{0}/setting/down.gif", ViewBag.IconDirectory))
, 1619), false)
);

WriteLiteral("/></a>\r\n");

            
            #line 36 "..\..\Areas\Mfp\Views\Project\Index.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
