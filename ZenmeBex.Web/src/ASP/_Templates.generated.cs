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
    #line 2 "..\..\Views\Nodes\_NodeRow.cshtml"
    using ZenmeBex.Contracts.Enums;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Nodes\_NodeRow.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Nodes/_NodeRow.cshtml")]
    public class _Views_Nodes__NodeRow_cshtml : i18n.I18NWebViewPage<ZenmeBex.Contracts.Entities.ClusterNode>
    {
        public _Views_Nodes__NodeRow_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("<td></td>\r\n<td>");

            
            #line 5 "..\..\Views\Nodes\_NodeRow.cshtml"
       Write(Model.Hostname);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>\r\n  <div>\r\n");

            
            #line 7 "..\..\Views\Nodes\_NodeRow.cshtml"
     if (DateTime.Compare(Model.LastAction.AddMinutes(15), DateTime.Now) <= 0)
    {

            
            #line default
            #line hidden
WriteLiteral("      <span");

WriteLiteral(" class=\'kt-badge kt-badge--danger kt-badge--inline kt-badge--pill mrr-05\'");

WriteLiteral(">");

            
            #line 9 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                              Write(_("Offline"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 10 "..\..\Views\Nodes\_NodeRow.cshtml"
    }
    else
    {

            
            #line default
            #line hidden
WriteLiteral("      <span");

WriteLiteral(" class=\'kt-badge kt-badge--success kt-badge--inline kt-badge--pill mrr-05\'");

WriteLiteral(">");

            
            #line 12 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                 Write(_("Online"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 13 "..\..\Views\Nodes\_NodeRow.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    ");

            
            #line 14 "..\..\Views\Nodes\_NodeRow.cshtml"
Write(Model.Ip);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 15 "..\..\Views\Nodes\_NodeRow.cshtml"
      if (Model.Type == NodeType.KonicaMinolta)
      {

            
            #line default
            #line hidden
WriteLiteral("      <a");

WriteLiteral(" href=\"");

            
            #line 16 "..\..\Views\Nodes\_NodeRow.cshtml"
                      Write(string.Format("{0}/ShowLog", Model.Ip));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" class=\"kt-font-info\"");

WriteLiteral(" title=\"");

            
            #line 16 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                         Write(_("Show log"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-link\"");

WriteLiteral("></i></a>\r\n");

            
            #line 17 "..\..\Views\Nodes\_NodeRow.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("  </div>  \r\n</td>\r\n<td>");

            
            #line 19 "..\..\Views\Nodes\_NodeRow.cshtml"
   Write(_(Model.Type));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 19 "..\..\Views\Nodes\_NodeRow.cshtml"
                      Write(Model.Master ? __("(master)") : "");

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");

            
            #line 20 "..\..\Views\Nodes\_NodeRow.cshtml"
  Write(Model.Version);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");

            
            #line 21 "..\..\Views\Nodes\_NodeRow.cshtml"
        Write(Model.LastAction.ToString("G"));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>\r\n  <div");

WriteLiteral(" class=\"realId\"");

WriteLiteral(" data-deletable=\"");

            
            #line 23 "..\..\Views\Nodes\_NodeRow.cshtml"
                                   Write(Model.Master ? false : true);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-id=\"");

            
            #line 23 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                        Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n    <a");

WriteLiteral(" href=\"#nodeModal\"");

WriteLiteral(" data-toggle=\"modal\"");

WriteLiteral(" class=\"btn btn-outline-info btn-circle btn-icon itemEditBtn\"");

WriteLiteral(" data-id=\"");

            
            #line 24 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                                     Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-backdrop=\"static\"");

WriteLiteral(" data-keyboard=\"false\"");

WriteLiteral(" title=\"");

            
            #line 24 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                                                                                        Write(_("Edit"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-edit\"");

WriteLiteral("></i></a>&nbsp;\r\n");

            
            #line 25 "..\..\Views\Nodes\_NodeRow.cshtml"
      if (!Model.Master)
      {

            
            #line default
            #line hidden
WriteLiteral("      <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-outline-danger btn-circle btn-icon deleteItemBtn\"");

WriteLiteral(" data-id=\"");

            
            #line 27 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                                 Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-title=\"");

            
            #line 27 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                                               Write(Model.Hostname);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" title=\"");

            
            #line 27 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                                                                           Write(_("Delete"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-trash\"");

WriteLiteral("></i></button>\r\n");

            
            #line 28 "..\..\Views\Nodes\_NodeRow.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("    ");

            
            #line 29 "..\..\Views\Nodes\_NodeRow.cshtml"
      if (!Model.Master && Model.Type == NodeType.Windows)
      {
Write(Html.Raw("&nbsp;"));

            
            #line default
            #line hidden
WriteLiteral("<a");

WriteLiteral(" href=\"");

            
            #line 31 "..\..\Views\Nodes\_NodeRow.cshtml"
                                 Write(Url.Action("Master", new { id = Model.Id }));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" class=\"btn btn-outline-success btn-circle btn-icon\"");

WriteLiteral(" title=\"");

            
            #line 31 "..\..\Views\Nodes\_NodeRow.cshtml"
                                                                                                                Write(_("Set as master"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-flag\"");

WriteLiteral("></i></a>\r\n");

            
            #line 32 "..\..\Views\Nodes\_NodeRow.cshtml"
      }
            
            #line default
            #line hidden
WriteLiteral("  </div>\r\n</td>\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
