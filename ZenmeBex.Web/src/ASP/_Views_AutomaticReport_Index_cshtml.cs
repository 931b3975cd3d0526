#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Views\AutomaticReport\Index.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\AutomaticReport\Index.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\AutomaticReport\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\AutomaticReport\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\AutomaticReport\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\AutomaticReport\Index.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\AutomaticReport\Index.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\AutomaticReport\Index.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\AutomaticReport\Index.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\AutomaticReport\Index.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\AutomaticReport\Index.cshtml"
    using ZenmeBex.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\AutomaticReport\Index.cshtml"
    using i18n;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\AutomaticReport\Index.cshtml"
    using i18n.Helpers;
    
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/AutomaticReport/Index.cshtml")]
    public class _Views_AutomaticReport_Index_cshtml : i18n.I18NWebViewPage<System.Collections.Generic.ICollection<ZenmeBex.Contracts.Entities.AutomaticReport>>
    {
        public _Views_AutomaticReport_Index_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Views\AutomaticReport\Index.cshtml"
  
    ViewBag.Title = _("Automatic reports");
    ViewBag.Help = "Automaticreport.html";
    ViewBag.Js = "autoreport-index.js";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script>\r\n");


            
            #line 10 "..\..\Views\AutomaticReport\Index.cshtml"
Write(Html.JavascriptTranslation("editreportLng", __("Edit automatic report")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 11 "..\..\Views\AutomaticReport\Index.cshtml"
Write(Html.JavascriptTranslation("createreportLng", __("Create automatic report")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 12 "..\..\Views\AutomaticReport\Index.cshtml"
Write(Html.JavascriptTranslation("itemLng", __("automatic report")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 13 "..\..\Views\AutomaticReport\Index.cshtml"
Write(Html.JavascriptTranslation("itemsLng", __("automatic reports")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 14 "..\..\Views\AutomaticReport\Index.cshtml"
Write(Html.JavascriptTranslation("senditLng", __("Send")));

            
            #line default
            #line hidden
WriteLiteral("  \r\n");


            
            #line 15 "..\..\Views\AutomaticReport\Index.cshtml"
Write(Html.JavascriptTranslation("youwantsendLng", __("Do you want to send selected automatic report?")));

            
            #line default
            #line hidden
WriteLiteral("\r\n</script>\r\n\r\n<div class=\"kt-content kt-grid__item kt-grid__item--fluid\">\r\n  <div" +
" class=\"kt-portlet kt-portlet--mobile\">\r\n    <div class=\"kt-portlet__head kt-portl" +
"et--head-lg\">\r\n      <div class=\"kt-portlet__head-label\">\r\n        <div clas" +
"s=\"kt-input-icon kt-input-icon--left\">\r\n          <input type=\"text\" class=\"fo" +
"rm-control kt-input\" placeholder=\"");


            
            #line 25 "..\..\Views\AutomaticReport\Index.cshtml"
                                   Write(_("Search"));

            
            #line default
            #line hidden
WriteLiteral("...\" id=\"generalSearch\">\r\n          <span class=\"kt-input-icon__icon k" +
"t-input-icon__icon--left\">\r\n            <span><i class=\"la la-search\"></i></span>\r\n         " +
" </span>\r\n        </div>\r\n      </div>\r\n      <div class=\"kt-portlet__head-to" +
"olbar\">\r\n        <div class=\"kt-portlet__head-wrapper\">\r\n          <div class" +
"=\"kt-portlet__head-actions\">\r\n            <a href=\"\" class=\"btn btn-success btn" +
"-elevate btn-pill btn-icon-sm\" data-toggle=\"modal\" data-target=\"#autoReportModal" +
"\" data-backdrop=\"static\" data-keyboard=\"false\" id=\"btnAutoReportModal\">\r\n      " +
"        <i class=\"la la-plus\"></i>\r\n              ");


            
            #line 42 "..\..\Views\AutomaticReport\Index.cshtml"
         Write(_("Add report"));

            
            #line default
            #line hidden
WriteLiteral(@"
            </a>
          </div>
        </div>
      </div>
    </div>
    <div id=""refresh-table-cnt"">
      <div class=""kt-portlet__body"" id=""refresh-table"">
        <div class=""kt-form kt-form--label-align-right kt--margin-bottom-30 collapse"" id=""kt_datatable_group_action_form"">
          <div class=""row align-items-center"">
            <div class=""col-xl-12"">
              <div class=""kt-form__group kt-form__group--inline"">
                <div class=""kt-form__label kt-form__label-no-wrap"">
                  <label class=""kt--font-bold kt--font-danger-"">
                    ");


            
            #line 63 "..\..\Views\AutomaticReport\Index.cshtml"
               Write(_("Selected"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <span id=\"kt_datatable_selected_number\">0</span> ");


            
            #line 64 "..\..\Views\AutomaticReport\Index.cshtml"
                                                            Write(_("records"));

            
            #line default
            #line hidden
WriteLiteral(":\r\n                  </label>\r\n                </div>\r\n                <d" +
"iv class=\"kt-form__control\">\r\n                  <div class=\"btn-toolbar\">\r\n     " +
"               <button class=\"btn btn-sm btn-danger\" id=\"btnMultipleDelete\">");


            
            #line 68 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                          Write(_("Delete Selected"));

            
            #line default
            #line hidden
WriteLiteral(@"</button>
                  </div>
                </div>
              </div>
            </div>
          </div>
        </div>
        <!--begin: Datatable -->
        <table class=""kt-datatable"" id=""autoReportsList"" width=""100%"">
          <thead>
            <tr>
              <th data-field=""RecordID""></th>
              <th data-field=""");


            
            #line 78 "..\..\Views\AutomaticReport\Index.cshtml"
                          Write(_("Name"));

            
            #line default
            #line hidden
WriteLiteral("\">");


            
            #line 78 "..\..\Views\AutomaticReport\Index.cshtml"
                                        Write(_("Name"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");


            
            #line 79 "..\..\Views\AutomaticReport\Index.cshtml"
                          Write(_("Destination"));

            
            #line default
            #line hidden
WriteLiteral("\">");


            
            #line 79 "..\..\Views\AutomaticReport\Index.cshtml"
                                              Write(_("Destination"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");


            
            #line 80 "..\..\Views\AutomaticReport\Index.cshtml"
                          Write(_("Last generated"));

            
            #line default
            #line hidden
WriteLiteral("\">");


            
            #line 80 "..\..\Views\AutomaticReport\Index.cshtml"
                                                   Write(_("Last generated"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");


            
            #line 81 "..\..\Views\AutomaticReport\Index.cshtml"
                          Write(_("Options"));

            
            #line default
            #line hidden
WriteLiteral("\">");


            
            #line 81 "..\..\Views\AutomaticReport\Index.cshtml"
                                         Write(_("Options"));

            
            #line default
            #line hidden
WriteLiteral(@"</th>
            </tr>
          </thead>
          <tbody id="""">
");


            
            #line 84 "..\..\Views\AutomaticReport\Index.cshtml"
             foreach (var item in Model) {

            
            #line default
            #line hidden
WriteLiteral("              <tr id=\"row-");


            
            #line 85 "..\..\Views\AutomaticReport\Index.cshtml"
                       Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\" data-rid=\"");


            
            #line 85 "..\..\Views\AutomaticReport\Index.cshtml"
                                   Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                <td></td>\r\n                <td>");


            
            #line 87 "..\..\Views\AutomaticReport\Index.cshtml"
               Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");


            
            #line 88 "..\..\Views\AutomaticReport\Index.cshtml"
               Write(item.Destination);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");


            
            #line 89 "..\..\Views\AutomaticReport\Index.cshtml"
               Write(item.LastGenerate.HasValue ? item.LastGenerate.GetValueOrDefault().ToString("d") : __("never"));

            
            #line default
            #line hidden
WriteLiteral(@"</td>
                <td>
                  <div class=""realId"" data-deletable=""1"" data-id=""");


            
            #line 91 "..\..\Views\AutomaticReport\Index.cshtml"
                                                              Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                    <button type=\"button\" class=\"btnSendAutoReport kt-p" +
"ortlet__nav-link btn btn-outline-warning btn-icon btn-pill\" data-id=\"");


            
            #line 92 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                                                                 Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");


            
            #line 92 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                                                                           Write(_("Send report"));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                      <i class=\"la la-envelope\"></i>\r\n                   " +
" </button>\r\n                    <a href=\"#autoReportModal\" class=\"btnEditAutoRepor" +
"t kt-portlet__nav-link btn btn-outline-info btn-icon btn-pill\" data-toggle=\"modal\"" +
" data-id=\"");


            
            #line 95 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                                                                                                                 Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");


            
            #line 95 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                                                                                                                           Write(_("Edit"));

            
            #line default
            #line hidden
WriteLiteral("\" data-backdrop=\"static\" data-keyboard=\"false\">\r\n                      <i class=\"l" +
"a la-edit\"></i>\r\n                    </a>\r\n                    <button type=" +
"\"button\" class=\"deleteItemBtn kt-portlet__nav-link btn btn-outline-danger btn-i" +
"con btn-pill\" data-id=\"");


            
            #line 98 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                                                                                                               Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\" data-title=\"");


            
            #line 98 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                             Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");


            
            #line 98 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                                                     Write(_("Delete"));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                      <i class=\"la la-trash\"></i>\r\n                    </" +
"button>\r\n                  </div>\r\n                </td>\r\n              </tr>\r" +
"\n");


            
            #line 103 "..\..\Views\AutomaticReport\Index.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral(@"          </tbody>
        </table>
        <!--end: Datatable -->
      </div>
    </div>
  </div>
</div>

<!-- Modal -->
<div class=""modal fade"" id=""autoReportModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""autoReportModal"" aria-hidden=""true"">
  <div class=""modal-dialog modal-lg modal-dialog-centered"" role=""document"">
    <div class=""modal-content"">
      <div class=""modal-header"">
        <h5 class=""modal-title"" id=""modalTitle"">");


            
            #line 118 "..\..\Views\AutomaticReport\Index.cshtml"
                                           Write(_("Edit auto report"));

            
            #line default
            #line hidden
WriteLiteral("</h5>\r\n        <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-la" +
"bel=\"Close\">\r\n          <span aria-hidden=\"true\">&times;</span>\r\n        </butt" +
"on>\r\n      </div>\r\n      <div class=\"modal-body\">\r\n");

WriteLiteral("        ");


            
            #line 123 "..\..\Views\AutomaticReport\Index.cshtml"
Write(_("Loading..."));

            
            #line default
            #line hidden
WriteLiteral("\r\n      </div>\r\n      <div class=\"modal-footer\">\r\n        <button type=\"but" +
"ton\" id=\"btnFormSubmit\" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\">");


            
            #line 125 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                             Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button type=\"button\" class=\"btn btn-secondary kt-btn kt-btn--p" +
"ill kt-btn--air\" data-dismiss=\"modal\">");


            
            #line 126 "..\..\Views\AutomaticReport\Index.cshtml"
                                                                                                       Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral(@"</button>
      </div>
    </div>
  </div>
</div>
<!--end::Modal-->
");


        }
    }
}
#pragma warning restore 1591
