using System;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
namespace ASP
{
    #line 2 "..\..\Views\Preview\Index.cshtml"
    using ZenmeBex.Contracts.Entities;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Preview\Index.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Preview/Index.cshtml")]
    public class _Views_Preview_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Contracts.Entities.Preview>
    {
        public _Views_Preview_Index_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 2 "..\..\Views\Preview\Index.cshtml"
  
    Layout = null;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


            
            #line 6 "..\..\Views\Preview\Index.cshtml"
 if (Model.IsGenerated())
{

            
            #line default
            #line hidden
WriteLiteral("  <img");

WriteLiteral(" src=\"");

WriteLiteral("data:image/jpeg;base64,");

            
            #line 7 "..\..\Views\Preview\Index.cshtml"
                                                 Write(Model.ToBase64());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" alt=\"preview\"");

WriteLiteral(" width=\"180\"");

WriteLiteral(" />\r\n");

            
            #line 8 "..\..\Views\Preview\Index.cshtml"
     if (Model.Terminal)
    {

            
            #line default
            #line hidden
            
            #line 10 "..\..\Views\Preview\Index.cshtml"
       if (Model.CurrentPage > 0)
      {

            
            #line default
            #line hidden
WriteLiteral("      <a");

WriteLiteral(" class=\"paging\"");

WriteLiteral(" id=\"preview-previous\"");

WriteLiteral(" href=\"");

WriteLiteral("javascript:loadPreview(");

            
            #line 12 "..\..\Views\Preview\Index.cshtml"
                                                                Write(Model.JobId);

            
            #line default
            #line hidden
WriteLiteral(",");

WriteLiteral(" ");

            
            #line 12 "..\..\Views\Preview\Index.cshtml"
                                                                             Write(Model.CurrentPage - 1);

            
            #line default
            #line hidden
WriteLiteral(");");

WriteLiteral("\"");

WriteLiteral("><img");

WriteLiteral(" src=\"");

            
            #line 13 "..\..\Views\Preview\Index.cshtml"
                                               Write(Url.Content("~/Content/mfp/skin/menu/left.gif"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" alt=\"previous\"");

WriteLiteral("></a>\r\n");

            
            #line 14 "..\..\Views\Preview\Index.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("    ");

WriteLiteral("<div");

WriteLiteral(" id=\"preview-info\"");

WriteLiteral(">");

            
            #line 15 "..\..\Views\Preview\Index.cshtml"
                                   Write(Model.CurrentPage + 1);

            
            #line default
            #line hidden
WriteLiteral(" / ");

            
            #line 15 "..\..\Views\Preview\Index.cshtml"
                                                             Write(Model.PageCount);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 16 "..\..\Views\Preview\Index.cshtml"
      if (Model.CurrentPage+1 <Model.PageCount)
      {

            
            #line default
            #line hidden
WriteLiteral("      <a");

WriteLiteral(" class=\"paging\"");

WriteLiteral(" id=\"preview-next\"");

WriteLiteral(" href=\"");

WriteLiteral("javascript:loadPreview(");

            
            #line 18 "..\..\Views\Preview\Index.cshtml"
                                                            Write(Model.JobId);

            
            #line default
            #line hidden
WriteLiteral(",");

WriteLiteral(" ");

            
            #line 18 "..\..\Views\Preview\Index.cshtml"
                                                                         Write(Model.CurrentPage + 1);

            
            #line default
            #line hidden
WriteLiteral(");");

WriteLiteral("\"");

WriteLiteral("><img");

WriteLiteral(" src=\"");

            
            #line 19 "..\..\Views\Preview\Index.cshtml"
                                               Write(Url.Content("~/Content/mfp/skin/menu/right.gif"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" alt=\"next\"");

WriteLiteral("></a>\r\n");

            
            #line 20 "..\..\Views\Preview\Index.cshtml"
      }
    }
    else
    {

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"pagination pagination-centered kt-margin-t-10\"");

WriteLiteral(" style=\"justify-content: center;align-items: center;\"");

WriteLiteral(">\r\n      <div");

WriteAttribute("class", Tuple.Create(" class=\"", 908), Tuple.Create("\"", 964)
            
            #line 23 "..\..\Views\Preview\Index.cshtml"
, Tuple.Create(Tuple.Create("", 916), Tuple.Create<System.Object, System.Int32>(Model.CurrentPage > 0 ? "active" : "disabled"
            
            #line default
            #line hidden
, 916), false)
);

WriteLiteral(">");

            
            #line 23 "..\..\Views\Preview\Index.cshtml"
                                                                                             Write(Ajax.ActionLink(" ", "Index", "Preview", new { id = Model.JobId, page = Model.CurrentPage - 1, terminal = false}, new AjaxOptions { InsertionMode = InsertionMode.Replace, UpdateTargetId = "preview"}, new { @class = "btn btn-icon btn-secondary la la-angle-double-left" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n      <div");

WriteLiteral(" class=\"disabled kt-margin-l-25 kt-margin-r-25\"");

WriteLiteral("><a>");

            
            #line 24 "..\..\Views\Preview\Index.cshtml"
                                          Write(Model.CurrentPage + 1);

            
            #line default
            #line hidden
WriteLiteral(" / ");

            
            #line 24 "..\..\Views\Preview\Index.cshtml"
                                                                    Write(Model.PageCount);

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n      <div");

WriteAttribute("class", Tuple.Create(" class=\"", 1373), Tuple.Create("\"", 1447)
            
            #line 25 "..\..\Views\Preview\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1381), Tuple.Create<System.Object, System.Int32>(Model.CurrentPage + 1 < Model.PageCount ? "active" : "disabled"
            
            #line default
            #line hidden
, 1381), false)
);

WriteLiteral(">");

            
            #line 25 "..\..\Views\Preview\Index.cshtml"
                                                                                                        Write(Ajax.ActionLink(" ", "Index", "Preview", new { id = Model.JobId, page = Model.CurrentPage + 1, terminal = false}, new AjaxOptions { InsertionMode = InsertionMode.Replace, UpdateTargetId = "preview" }, new { @class = "btn btn-icon btn-secondary la la-angle-double-right" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    </div>\r\n");

            
            #line 27 "..\..\Views\Preview\Index.cshtml"
    }
}
else
{

            
            #line default
            #line hidden
WriteLiteral("  <img");

WriteLiteral(" src=\"");

            
            #line 29 "..\..\Views\Preview\Index.cshtml"
                        Write(Url.Content("~/Content/preview.jpg"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" alt=\"preview\"");

WriteLiteral(" />\r\n");

            
            #line 30 "..\..\Views\Preview\Index.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
