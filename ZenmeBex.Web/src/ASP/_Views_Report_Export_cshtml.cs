#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Views\Report\Export.cshtml"
    using ZenmeBex;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Report\Export.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Report\Export.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Report\Export.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Report\Export.cshtml"
    using ZenmeBex.Web;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Report\Export.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Report\Export.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Report\Export.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Report\Export.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Report\Export.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Report\Export.cshtml"
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Report\Export.cshtml"
    
    #line default
    #line hidden
    using System;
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
        
    #line hidden
    using System.Linq;
    using System.Globalization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Report/Export.cshtml")]
    public class _Views_Report_Export_cshtml : i18n.I18NWebViewPage<object>
    {
        public _Views_Report_Export_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 23 "..\..\Views\Report\Export.cshtml"
   
    ViewBag.Title = _("ZenmeBex Reports");
    ViewBag.Js = "report-export.js";
    ViewBag.Help = "Exportreports.html";
    var pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
    var today = DateTime.Now.ToString(pattern);
    var lastmonth = DateTime.Now.AddMonths(-1).ToString(pattern);

    
    #line default
    #line hidden
    WriteLiteral("\r\n\r\n<script>\r\n");
    WriteLiteral("  ");
    
    #line 31 "..\..\Views\Report\Export.cshtml"
  Write(Html.Raw(string.Format("var pattern = '{0}';", pattern.Replace("yyyy", "yy").ToLower())));
        
    #line default
    #line hidden
    WriteLiteral("\r\n</script>\r\n\r\n<h2>");
    
    #line 34 "..\..\Views\Report\Export.cshtml"
Write(_("ZenmeBex Reports"));
    
    #line default
    #line hidden
    WriteLiteral("</h2>\r\n\r\n<fieldset>\r\n  <legend>");
    
    #line 37 "..\..\Views\Report\Export.cshtml"
     Write(_("Export of statistics"));
    
    #line default
    #line hidden
    WriteLiteral("</legend>\r\n  <form");
    WriteLiteral(" method=\"POST\"");
    WriteLiteral(" id=\"reportForm\"");
    WriteLiteral(" class=\"form-inline\"");
    WriteLiteral(">\r\n    <input");
    WriteLiteral(" class=\"input-small\"");
    WriteLiteral(" id=\"from\"");
    WriteLiteral(" name=\"from\"");
    WriteLiteral(" type=\"text\"");
    WriteAttribute("value", Tuple.Create(" value=\"", 701), Tuple.Create("\"", 715)
    
    #line 39 "..\..\Views\Report\Export.cshtml"
, Tuple.Create(Tuple.Create("", 709), Tuple.Create<System.Object, System.Int32>(lastmonth
    
    #line default
    #line hidden
, 709), false)
);
    WriteLiteral(" />\r\n");
    WriteLiteral("    ");
    
    #line 40 "..\..\Views\Report\Export.cshtml"
 Write(Html.Raw("&nbsp;-&nbsp;"));
    
    #line default
    #line hidden
    WriteLiteral("\r\n    <input");
    WriteLiteral(" class=\"input-small\"");
    WriteLiteral(" id=\"to\"");
    WriteLiteral(" name=\"to\"");
    WriteLiteral(" type=\"text\"");
    WriteAttribute("value", Tuple.Create(" value=\"", 813), Tuple.Create("\"", 825)
    
    #line 41 "..\..\Views\Report\Export.cshtml"
, Tuple.Create(Tuple.Create("", 821), Tuple.Create<System.Object, System.Int32>(today
    
    #line default
    #line hidden
, 821), false)
);
    WriteLiteral(" />\r\n    <button");
    WriteLiteral(" type=\"button\"");
    WriteLiteral(" id=\"csv\"");
    WriteLiteral(" class=\"btn btn-inverse\"");
    WriteLiteral("><i");
    WriteLiteral(" class=\"icon-large icon-download\"");
    WriteLiteral("></i> CSV</button>\r\n    <button");
    WriteLiteral(" type=\"button\"");
    WriteLiteral(" id=\"xml\"");
    WriteLiteral(" class=\"btn btn-inverse\"");
    WriteLiteral("><i");
    WriteLiteral(" class=\"icon-large icon-download\"");
    WriteLiteral("></i> XML</button>\r\n    <button");
    WriteLiteral(" type=\"button\"");
    WriteLiteral(" id=\"html\"");
    WriteLiteral(" class=\"btn btn-inverse\"");
    WriteLiteral("><i");
    WriteLiteral(" class=\"icon-large icon-download\"");
    WriteLiteral("></i> HTML</button>\r\n  </form>\r\n</fieldset>\r\n\r\n<fieldset>\r\n  <legend>");
    
    #line 48 "..\..\Views\Report\Export.cshtml"
     Write(_("Excel report"));
    
    #line default
    #line hidden
    WriteLiteral("</legend>\r\n  <a");
    WriteAttribute("href", Tuple.Create(" href=\"", 1256), Tuple.Create("\"", 1293)
    
    #line 49 "..\..\Views\Report\Export.cshtml"
, Tuple.Create(Tuple.Create("", 1263), Tuple.Create<System.Object, System.Int32>(Url.Action("Excel", "Report")
    
    #line default
    #line hidden
, 1263), false)
);
    WriteLiteral(" id=\"xls\"");
    WriteLiteral(" class=\"btn btn-inverse\"");
    WriteLiteral("><i");
    WriteLiteral(" class=\"icon-large icon-download\"");
    WriteLiteral("></i> ");
    
    #line 49 "..\..\Views\Report\Export.cshtml"
                                                                                                                                          Write(_("Download"));
    
    #line default
    #line hidden
    WriteLiteral("</a>\r\n</fieldset>\r\n\r\n");
    }
    }
}
#pragma warning restore 1591
