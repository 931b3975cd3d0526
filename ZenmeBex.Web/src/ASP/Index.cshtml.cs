#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 10 "..\..\Views\Dashboard\Index.cshtml"
    using i18n.Helpers;
    
    #line default
    #line hidden
    using ZenmeBex.Contracts;
    
    #line 6 "..\..\Views\Dashboard\Index.cshtml"
    using ZenmeBex.Contracts.Enums;
    using RoleType = ZenmeBex.Contracts.Enums.WebInterface;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Dashboard\Index.cshtml"
    
    #line default
    #line hidden
    using ZenmeBex.Web.Helpers;
    using ZenmeBex.Web.Models;
    using i18n;
    using i18n.MVC3;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/Index.cshtml")]
    public class _Views_Dashboard_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Models.DashboardViewModel>
    {

public _Views_Dashboard_Index_cshtml()
{
}
public override void Execute()
{


WriteLiteral("\r\n");


            
            #line 3 "..\..\Views\Dashboard\Index.cshtml"
  
    ViewBag.Title = _("Dashboard");
    ViewBag.Help = "Dashboard.html";
    ViewBag.Js = "dashboard-index.js";

    var datePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

    
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script>\r\n");


WriteLiteral("  ");


            
            #line 15 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("placehereLng", __("Place widgets between these elements")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 16 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("scanitemLng", __("scan from")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 17 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("printitemsLng", __("print job")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 18 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("licenceDeactivateLng", __("Do you want to deactivate server licence? The server will not be functioning until new activation.")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 19 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("deactivateLng", __("Deactivate")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 20 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("licUpdatedLng", __("License was updated.")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 21 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("printsLng", __("Prints")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 22 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("copiesLng", __("Copies")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("  ");


            
            #line 23 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.JavascriptTranslation("scansLng", __("Scans")));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


WriteLiteral("  ");


            
            #line 25 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Raw(string.Format("var pattern = '{0}';", datePattern.ToLower())));

            
            #line default
            #line hidden
WriteLiteral("\r\n  var datesValues = ");


            
            #line 26 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Raw(Json.Encode(Model.daysData.Select(x => x.Date.Date.ToString("d.M.yyyy")).ToArray())));

            
            #line default
            #line hidden
WriteLiteral(";\r\n  var scanValues = ");


            
            #line 27 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Raw(Json.Encode(Model.daysData.Where(x => x.Operation == JobType.Scan).Select(x => new { x.Date, x.OperationCount }).ToArray())));

            
            #line default
            #line hidden
WriteLiteral(";\r\n  var printValues = ");


            
            #line 28 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Raw(Json.Encode(Model.daysData.Where(x => x.Operation == JobType.Print).Select(x => new { x.Date, x.OperationCount }).ToArray())));

            
            #line default
            #line hidden
WriteLiteral(";\r\n  var copyValues = ");


            
            #line 29 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Raw(Json.Encode(Model.daysData.Where(x => x.Operation == JobType.Copy).Select(x => new { x.Date, x.OperationCount }).ToArray())));

            
            #line default
            #line hidden
WriteLiteral(";\r\n</script>\r\n\r\n\r\n<div class=\"kt-content  kt-grid__item kt-grid__item--fluid\" id=\"kt_content\">\r\n");


WriteLiteral("  ");


            
            #line 34 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Partial("_WelcomeMessage"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n  <div class=\"row sortable-cnt\" id=\"kt_sortable_portlets\">\r\n    <div class=\"col-lg-6\" data-drag-cnt=\"1\"></div>\r\n    <div class=\"col-lg-6\" data-drag-cnt=\"2\"></div>\r\n    <div class=\"col-lg-12\" data-drag-cnt=\"3\"></div>\r\n    <div class=\"col-lg-6\" data-drag-cnt=\"4\"></div>\r\n    <div class=\"col-lg-6\" data-drag-cnt=\"5\"></div>\r\n\r\n");


            
            #line 44 "..\..\Views\Dashboard\Index.cshtml"
      if (User.IsInRole(nameof(RoleType.Admin)))
      {

            
            #line default
            #line hidden
WriteLiteral("      <div class=\"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\" data" +
"-order-id=\"1\" id=\"licencePortletRefresh\">\r\n        <div class=\"kt-portlet__head\"" +
">\r\n          <div class=\"kt-portlet__head-label\">\r\n            <span cla" +
"ss=\"kt-portlet__head-icon\">\r\n              <img alt=\"Logo\" src=\"/Content/optimid" +
"ocicon.png\" />\r\n            </span>\r\n            <h3 class=\"kt-portlet__head-" +
"title\">");


            
            #line 53 "..\..\Views\Dashboard\Index.cshtml"
                               Write(_("License"));

            
            #line default
            #line hidden
WriteLiteral(" - ZenmeBex v");


            
            #line 53 "..\..\Views\Dashboard\Index.cshtml"
                                                         Write(ZenmeBex.Contracts.VersionInfo.ToString());

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n          </div>\r\n          <div class=\"kt-portlet__head-toolbar\">\r\n " +
"           <div class=\"kt-portlet__head-group\">\r\n");


            
            #line 56 "..\..\Views\Dashboard\Index.cshtml"
                if (Model.License.IsActivated())
                {

            
            #line default
            #line hidden
WriteLiteral("                <button class=\"btn btn-sm btn-icon btn-danger btn-pill btn-icon-md" +
" mrr-05\" id=\"licenceDeactivate\"><i class=\"la la-trash\"></i></button>\r\n");


            
            #line 58 "..\..\Views\Dashboard\Index.cshtml"
Write(Ajax.AwesomeActionLink("refresh", "RefreshLicense", new { }, new AjaxOptions { HttpMethod = "POST", InsertionMode = InsertionMode.Replace, UpdateTargetId = "panelLicense", OnFailure = "handleAjaxError", OnSuccess = "licenceRefreshDone"}, "btn btn-sm btn-icon btn-default btn-pill btn-icon-md licenseRefreshBtnJS"));

            
            #line default
            #line hidden


            
            #line 59 "..\..\Views\Dashboard\Index.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("              <button class=\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md" +
" hide-portlet mrl-05\"><i class=\"la la-close\"></i></button>\r\n            </div>\r\n" +
"          </div>\r\n        </div>\r\n        <div class=\"kt-portlet__body\" id=\"pan" +
"elLicense\">\r\n");


            
            #line 64 "..\..\Views\Dashboard\Index.cshtml"
           if (Model.License.IsActivated())
           {

            
            #line default
            #line hidden

            
            #line 65 "..\..\Views\Dashboard\Index.cshtml"
       Write(Html.Partial("_License", Model.License));

            
            #line default
            #line hidden

            
            #line 66 "..\..\Views\Dashboard\Index.cshtml"
           } else {

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"row\">\r\n              <div class=\"col-lg-12 ver-flex-aut" +
"o-sides\">\r\n");


WriteLiteral("                ");


            
            #line 69 "..\..\Views\Dashboard\Index.cshtml"
           Write(_("Your ZenmeBex is not activated. Please, register your copy..."));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <button data-target=\"#activationModal\" id=\"showActivationModalBtn" +
"\" role=\"button\" class=\"btn btn-danger\" data-toggle=\"modal\"><i class=\"fa fa-file-s" +
"ignature\"></i> ");


            
            #line 70 "..\..\Views\Dashboard\Index.cshtml"
                                                                                      Write(_("Activate"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n              </div>\r\n            </div>\r\n");


            
            #line 72 "..\..\Views\Dashboard\Index.cshtml"
           }

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n      </div>\r\n");


            
            #line 76 "..\..\Views\Dashboard\Index.cshtml"
      Write(Html.Action("SystemInfo", "Maintenance"));

            
            #line default
            #line hidden

            
            #line 77 "..\..\Views\Dashboard\Index.cshtml"
      Write(Html.Action("DbInfo", "Maintenance"));

            
            #line default
            #line hidden
WriteLiteral("      <div class=\"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\" data" +
"-order-id=\"3\">\r\n        <div class=\"kt-portlet__head\">\r\n          <div class=\"kt-" +
"portlet__head-label\">\r\n            <span class=\"kt-portlet__head-icon\">\r\n       " +
"       <i class=\"flaticon-diagram\"></i>\r\n            </span>\r\n            <h3 c" +
"lass=\"kt-portlet__head-title\">\r\n              <span>");


            
            #line 85 "..\..\Views\Dashboard\Index.cshtml"
                Write(_("Performance report"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n            </h3>\r\n          </div>\r\n          <div class=\"kt-portl" +
"et__head-toolbar\">\r\n            <div class=\"kt-portlet__head-group\">\r\n           " +
"   <button class=\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portl" +
"et\"><i class=\"la la-close\"></i></button>\r\n            </div>\r\n          </div>" +
"\r\n        </div>\r\n        <div class=\"kt-portlet__body\">\r\n          <div cl" +
"ass=\"kt-widget12\"></div>\r\n          <div class=\"kt-widget12__chart\" style=\"height:250px;" +
"\">\r\n            <div class=\"chartjs-size-monitor\"><div class=\"chartjs-size-monitor-expand\"><div clas" +
"s=\"\"></div></div><div class=\"chartjs-size-monitor-shrink\"><div class=\"\"></div></div></div" +
">\r\n            <canvas id=\"performanceReport\" width=\"780\" height=\"186\" class=\"cha" +
"rtjs-render-monitor\" style=\"display: block; height: 249px; width: 1040px;\"></canvas" +
">\r\n          </div>\r\n        </div>\r\n      </div>\r\n");


            
            #line 106 "..\..\Views\Dashboard\Index.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div class=\"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\" data" +
"-order-id=\"7\">\r\n      <div class=\"kt-portlet__head\">\r\n        <div class=\"kt-po" +
"rtlet__head-label\">\r\n          <span class=\"kt-portlet__head-icon\">\r\n            <" +
"i class=\"flaticon-diagram\"></i>\r\n          </span>\r\n          <h3 class=\"kt-po" +
"rtlet__head-title\">\r\n            <span>");


            
            #line 115 "..\..\Views\Dashboard\Index.cshtml"
                Write(_("30 days report"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n          </h3>\r\n        </div>\r\n        <div class=\"kt-portlet" +
"__head-toolbar\">\r\n          <div class=\"kt-portlet__head-group\">\r\n            <" +
"button class=\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portlet" +
"\"><i class=\"la la-close\"></i></button>\r\n          </div>\r\n        </div>\r\n   " +
"   </div>\r\n      <div class=\"kt-portlet__body\">\r\n        <div class=\"kt-widget1" +
"4 pd-0\">\r\n          <div class=\"kt-widget14__header\">\r\n            <h3 class=\"" +
"kt-widget14__title\">\r\n");


WriteLiteral("              ");


            
            #line 127 "..\..\Views\Dashboard\Index.cshtml"
         Write(_("Total operations"));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </h3>\r\n            <span class=\"kt-widget14__desc\">\r\n");


WriteLiteral("              ");


            
            #line 130 "..\..\Views\Dashboard\Index.cshtml"
         Write(_("By the operation type"));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n          </div>\r\n          <div class=\"row  align" +
"-items-center kt-widget14__content\">\r\n            <div class=\"col\">\r\n            " +
"  <div id=\"totalOperations\" class=\"kt-widget14__chart\" data-total=\"");


            
            #line 134 "..\..\Views\Dashboard\Index.cshtml"
                                                                   Write(Model.TotalOperations);

            
            #line default
            #line hidden
WriteLiteral("\" data-values=\"");


            
            #line 134 "..\..\Views\Dashboard\Index.cshtml"
                                                                                        Write(Model.Prints);

            
            #line default
            #line hidden
WriteLiteral(",");


            
            #line 134 "..\..\Views\Dashboard\Index.cshtml"
                                                                                               Write(Model.Copies);

            
            #line default
            #line hidden
WriteLiteral(",");


            
            #line 134 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                           Write(Model.Scans);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"height: 160px\">\r\n                <div class=\"kt-widget14__stat\">");


            
            #line 135 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(Model.TotalOperations);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n              </div>\r\n            </div>\r\n            <div class=\"c" +
"ol\">\r\n              <div class=\"kt-widget14__legends\">\r\n                <div cl" +
"ass=\"kt-widget14__legend\">\r\n                  <span class=\"kt-widget14__bullet c" +
"olor-bg-info\"></span>\r\n                  <span class=\"kt-widget14__stats\">");


            
            #line 139 "..\..\Views\Dashboard\Index.cshtml"
                                              Write(Model.Prints);

            
            #line default
            #line hidden
WriteLiteral(" ");


            
            #line 139 "..\..\Views\Dashboard\Index.cshtml"
                                                    Write(_("Prints"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n                <div class=\"kt-widget14__leg" +
"end\">\r\n                  <span class=\"kt-widget14__bullet kt-bg-success\"></span>\r\n" +
"                  <span class=\"kt-widget14__stats\">");


            
            #line 143 "..\..\Views\Dashboard\Index.cshtml"
                                              Write(Model.Copies);

            
            #line default
            #line hidden
WriteLiteral(" ");


            
            #line 143 "..\..\Views\Dashboard\Index.cshtml"
                                                    Write(_("Copies"));

            
            #line default
            #line hidden
WriteLiteral(" </span>\r\n                </div>\r\n                <div class=\"kt-widget14__leg" +
"end\">\r\n                  <span class=\"kt-widget14__bullet color-bg-pink\"></span>\r\n" +
"                  <span class=\"kt-widget14__stats\">");


            
            #line 147 "..\..\Views\Dashboard\Index.cshtml"
                                              Write(Model.Scans);

            
            #line default
            #line hidden
WriteLiteral(" ");


            
            #line 147 "..\..\Views\Dashboard\Index.cshtml"
                                                    Write(_("Scans"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n              </div>\r\n            </div>\r\n  " +
"        </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n\r\n\r\n\r\n    <div class=\"" +
"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\" id=\"defProjectBlock\" da" +
"ta-order-id=\"11\">\r\n      <div class=\"kt-portlet__head\">\r\n        <div class=\"kt-" +
"portlet__head-label\">\r\n          <span class=\"kt-portlet__head-icon\">\r\n           " +
" <i class=\"fa fa-credit-card\"></i>\r\n          </span>\r\n          <h3 class=\"kt-" +
"portlet__head-title\"><span>");


            
            #line 162 "..\..\Views\Dashboard\Index.cshtml"
                                Write(_("Default billing code"));

            
            #line default
            #line hidden
WriteLiteral("</span></h3>\r\n        </div>\r\n        <div class=\"kt-portlet__head-toolba" +
"r\">\r\n          <div class=\"kt-portlet__head-group\">\r\n            <button class=" +
"\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portlet\"><i class=\"la " +
"la-close\"></i></button>\r\n          </div>\r\n        </div>\r\n      </div>\r\n     " +
" <div class=\"kt-portlet__body\">\r\n        <div class=\"form-group kt-form__group ro" +
"w mrb-0\">\r\n          <div class=\"input-group col-lg-12\">\r\n");


WriteLiteral("            ");


            
            #line 172 "..\..\Views\Dashboard\Index.cshtml"
       Write(Html.DropDownListFor(model => model.DefProject, Model.Projects, new { @class = "form-control kt-bootstrap-select kt_selectpicker", tabindex = "5", id = "defProjectSelect" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div class=\"input-group-append\">\r\n              <button class=\"b" +
"tn btn-info\" type=\"button\" id=\"setBillingCode\">");


            
            #line 174 "..\..\Views\Dashboard\Index.cshtml"
                                             Write(_("Save as default"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            </div>\r\n            <div class=\"invalid-feedback\">");


            
            #line 176 "..\..\Views\Dashboard\Index.cshtml"
                                      Write(_("Please select valid option."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n\r\n    <d" +
"iv class=\"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\" data-order-i" +
"d=\"12\" style=\"");


            
            #line 181 "..\..\Views\Dashboard\Index.cshtml"
                                                                                    Write(Model.Workflows.Count > 1 ? "" : "display:none !important;");

            
            #line default
            #line hidden
WriteLiteral("\">\r\n      <div class=\"kt-portlet__head\">\r\n        <div class=\"kt-portlet__he" +
"ad-label\">\r\n          <span class=\"kt-portlet__head-icon\">\r\n            <i cla" +
"ss=\"fa fa-file-import\"></i>\r\n          </span>\r\n          <h3 class=\"kt-portlet_" +
"_head-title\"><span>");


            
            #line 189 "..\..\Views\Dashboard\Index.cshtml"
                          Write(_("Submit document"));

            
            #line default
            #line hidden
WriteLiteral("</span></h3>\r\n        </div>\r\n        <div class=\"kt-portlet__head-toolbar" +
"\">\r\n          <div class=\"kt-portlet__head-group\">\r\n            <button class=\"b" +
"tn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portlet\"><i class=\"la la" +
"-close\"></i></button>\r\n          </div>\r\n        </div>\r\n      </div>\r\n      " +
"<form id=\"submitDocument\" action=\"/Dashboard/ImportDocument\" method=\"POST\" encty" +
"pe=\"multipart/form-data\" class=\"form-horizontal kt-form\">\r\n        <div class=\"" +
"kt-portlet__body\">\r\n\r\n          <div class=\"form-group kt-form__group row\">\r\n " +
"           <div class=\"col-lg-12\">\r\n              <div class=\"kt-dropzone kt-dr" +
"opzone-info\" action=\"/Dashboard/ImportDocument\" id=\"myDropzone\">\r\n                " +
"<div class=\"kt-dropzone__msg dz-message needsclick mrb-0 mrt-0\">\r\n                  " +
"<h3 class=\"kt-dropzone__msg-title\">");


            
            #line 203 "..\..\Views\Dashboard\Index.cshtml"
                                 Write(_("Drop files here or click to select"));

            
            #line default
            #line hidden
WriteLiteral(".</h3>\r\n                  <span class=\"kt-dropzone__msg-desc\">");


            
            #line 204 "..\..\Views\Dashboard\Index.cshtml"
                                Write(_("Only PDF, JPG and TIF formats are allowed for upload"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n              </div>\r\n            </div>\r\n" +
"          </div>\r\n\r\n          <div class=\"form-group kt-form__group row mrb-0\">\r\n   " +
"         <div class=\"input-group col-lg-12\">\r\n");


WriteLiteral("              ");


            
            #line 211 "..\..\Views\Dashboard\Index.cshtml"
         Write(Html.DropDownListFor(model => model.DefFlow, Model.Workflows, new { @class = "form-control kt-bootstrap-select kt_selectpicker", tabindex = "5" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n              <div class=\"input-group-append\">\r\n                <button cl" +
"ass=\"btn btn-info\" type=\"button\" id=\"fileSubmitBtn\">");


            
            #line 213 "..\..\Views\Dashboard\Index.cshtml"
                                                  Write(_("Submit"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n              </div>\r\n              <div class=\"invalid-feedback" +
"\">");


            
            #line 215 "..\..\Views\Dashboard\Index.cshtml"
                                      Write(_("Please select valid option."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n          </div>\r\n        </div>\r\n      </form>" +
"\r\n    </div>\r\n\r\n\r\n");


WriteLiteral("    ");


            
            #line 221 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Action("Index", "Scan2ZenmeBex"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("    ");


            
            #line 222 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Action("ChangePassword"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("    ");


            
            #line 223 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Action("UserCertificate"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("    ");


            
            #line 224 "..\..\Views\Dashboard\Index.cshtml"
Write(Html.Action("ExternalTokens"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


            
            #line 226 "..\..\Views\Dashboard\Index.cshtml"
      if (User.IsInRole(nameof(RoleType.Admin)))
      {

            
            #line default
            #line hidden
WriteLiteral("      <div class=\"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\" data" +
"-order-id=\"2\">\r\n        <div class=\"kt-portlet__head\">\r\n          <div class=\"kt-" +
"portlet__head-label\">\r\n            <span class=\"kt-portlet__head-icon\">\r\n       " +
"       <i class=\"flaticon-diagram\"></i>\r\n            </span>\r\n            <h3 c" +
"lass=\"kt-portlet__head-title\">\r\n              <span>");


            
            #line 234 "..\..\Views\Dashboard\Index.cshtml"
                Write(_("At a glance"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n            </h3>\r\n          </div>\r\n          <div class=\"kt-portl" +
"et__head-toolbar\">\r\n            <div class=\"kt-portlet__head-group\">\r\n           " +
"   <button class=\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portl" +
"et\"><i class=\"la la-close\"></i></button>\r\n            </div>\r\n          </div>" +
"\r\n        </div>\r\n        <div class=\"kt-portlet__body\">\r\n          <div cl" +
"ass=\"kt-widget kt-widget--user-profile-3\">\r\n            <div class=\"kt-widget__b" +
"ottom mrt-0 border-0\">\r\n              <div class=\"kt-widget__item pdt-0 pdr-10\">" +
"\r\n                <div class=\"kt-widget__icon\">\r\n                  <i class=" +
"\"flaticon-users\"></i>\r\n                </div>\r\n                <div class=\"kt-wi" +
"dget__details\">\r\n                  <a href=\"");


            
            #line 250 "..\..\Views\Dashboard\Index.cshtml"
                       Write(Url.Action("Index", "User"));

            
            #line default
            #line hidden
WriteLiteral("\" class=\"kt-widget__title kt-font-info\">");


            
            #line 250 "..\..\Views\Dashboard\Index.cshtml"
                                                                                  Write(_("Users"));

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                  <span class=\"kt-widget__value\" id=\"usersCount\">");


            
            #line 251 "..\..\Views\Dashboard\Index.cshtml"
                                                                        Write(Model.Users);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n              </div>\r\n              <div cl" +
"ass=\"kt-widget__item pdt-0 pdr-10\">\r\n                <div class=\"kt-widget__icon" +
"\">\r\n                  <i class=\"flaticon-network\"></i>\r\n                </div>\r\n" +
"                <div class=\"kt-widget__details\">\r\n                  <a href=" +
"\"");


            
            #line 259 "..\..\Views\Dashboard\Index.cshtml"
                       Write(Url.Action("Index", "Department"));

            
            #line default
            #line hidden
WriteLiteral("\" class=\"kt-widget__title kt-font-success\">");


            
            #line 259 "..\..\Views\Dashboard\Index.cshtml"
                                                                                           Write(_("Departments"));

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                  <span class=\"kt-widget__value\" id=\"departmentCount\">");


            
            #line 260 "..\..\Views\Dashboard\Index.cshtml"
                                                                                 Write(Model.Departments);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n              </div>\r\n              <div cl" +
"ass=\"kt-widget__item pdt-0 pdr-10\">\r\n                <div class=\"kt-widget__icon" +
"\">\r\n                  <i class=\"flaticon-technology\"></i>\r\n                </di" +
"v>\r\n                <div class=\"kt-widget__details\">\r\n                  <a h" +
"ref=\"");


            
            #line 268 "..\..\Views\Dashboard\Index.cshtml"
                       Write(Url.Action("Index", "Device"));

            
            #line default
            #line hidden
WriteLiteral("\" class=\"kt-widget__title kt-font-danger\">");


            
            #line 268 "..\..\Views\Dashboard\Index.cshtml"
                                                                                       Write(_("Devices"));

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                  <span class=\"kt-widget__value\" id=\"deviceCount\">");


            
            #line 269 "..\..\Views\Dashboard\Index.cshtml"
                                                                              Write(Model.Devices);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n              </div>\r\n              <div cl" +
"ass=\"kt-widget__item pdt-0 pdr-10\">\r\n                <div class=\"kt-widget__icon" +
"\">\r\n                  <i class=\"flaticon-folder-1\"></i>\r\n                </div>" +
"\r\n                <div class=\"kt-widget__details\">\r\n                  <a hre" +
"f=\"");


            
            #line 277 "..\..\Views\Dashboard\Index.cshtml"
                       Write(Url.Action("Index", "ScanFlow"));

            
            #line default
            #line hidden
WriteLiteral("\" class=\"kt-widget__title\">");


            
            #line 277 "..\..\Views\Dashboard\Index.cshtml"
                                                                              Write(_("Scan Flows"));

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                  <span class=\"kt-widget__value\" id=\"flowCount\">");


            
            #line 278 "..\..\Views\Dashboard\Index.cshtml"
                                                                      Write(Model.ScanFlows);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </div>\r\n              </div>\r\n");


            
            #line 280 "..\..\Views\Dashboard\Index.cshtml"
                   if (Model.RemainingPages >= 0)
                   {

            
            #line default
            #line hidden
WriteLiteral("                <div class=\"kt-widget__item pdt-0 pdr-05\">\r\n                  <d" +
"iv class=\"kt-widget__icon\">\r\n                    <i class=\"flaticon-file-2\"></i>" +
"\r\n                  </div>\r\n                  <div class=\"kt-widget__details\">" +
"\r\n                    <span class=\"kt-widget__title kt-font-warning\">");


            
            #line 284 "..\..\Views\Dashboard\Index.cshtml"
                                                              Write(_("Remaining OCR pages"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                    <span class=\"kt-widget__value\" id=\"ocrPages\">");


            
            #line 285 "..\..\Views\Dashboard\Index.cshtml"
                                                            Write(Model.RemainingPages);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                  </div>\r\n                </div>\r\n");


            
            #line 287 "..\..\Views\Dashboard\Index.cshtml"
                   }

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n          </div>\r\n        </div>\r\n      </div>\r\n");


            
            #line 291 "..\..\Views\Dashboard\Index.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("    ");


            
            #line 292 "..\..\Views\Dashboard\Index.cshtml"
       if (StaticHolder.License.AllowPrint) {
        Write(Html.Action("MyJobs", "JobList"));
      }

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div class=\"stored\" id=\"hiddenWidgets\"></div>\r\n\r\n  </div>\r\n</div>\r\n\r\n<!--" +
" Modal -->\r\n<div class=\"modal fade\" id=\"addWidgetModal\" tabindex=\"-1\" role=\"" +
"dialog\" aria-hidden=\"true\">\r\n  <div class=\"modal-dialog modal-lg modal-dialog-cent" +
"ered\" role=\"document\">\r\n    <div class=\"modal-content\">\r\n      <div class=\"mod" +
"al-header\">\r\n        <h5 class=\"modal-title\" id=\"modalTitle\">");


            
            #line 304 "..\..\Views\Dashboard\Index.cshtml"
                                            Write(_("Widgets setting"));

            
            #line default
            #line hidden
WriteLiteral("</h5>\r\n        <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-lab" +
"el=\"Close\">\r\n          <span aria-hidden=\"true\">&times;</span>\r\n        </button>" +
"\r\n      </div>\r\n      <div class=\"modal-body pdt-25 row\">\r\n        <div class=\"" +
"col-lg-6 pdl-25\">\r\n");


            
            #line 311 "..\..\Views\Dashboard\Index.cshtml"
           if (User.IsInRole(nameof(RoleType.Admin))) {

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"form-group kt-form__group row mrb-05\">\r\n              <" +
"div class=\"col-lg-2\">\r\n                <span class=\"kt-switch kt-switch--icon kt" +
"-switch--info kt-switch--outline\">\r\n                  <label><input type=\"checkb" +
"ox\" class=\"enable-widget\" data-widget-id=\"1\" /><span></span></label>\r\n            " +
"    </span>\r\n              </div>\r\n              <label class=\"col-lg-10 col-for" +
"m-label\" for=\"\">");


            
            #line 318 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("License overview"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");


WriteLiteral("            <div class=\"form-group kt-form__group row mrb-05\">\r\n              <" +
"div class=\"col-lg-2\">\r\n                <span class=\"kt-switch kt-switch--icon kt" +
"-switch--info kt-switch--outline\">\r\n                  <label><input type=\"checkb" +
"ox\" class=\"enable-widget\" data-widget-id=\"4\" /><span></span></label>\r\n            " +
"    </span>\r\n              </div>\r\n              <label class=\"col-lg-10 col-for" +
"m-label\" for=\"\">");


            
            #line 330 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("System info"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");


WriteLiteral("            <div class=\"form-group kt-form__group row mrb-05\">\r\n              <" +
"div class=\"col-lg-2\">\r\n                <span class=\"kt-switch kt-switch--icon kt" +
"-switch--info kt-switch--outline\">\r\n                  <label><input type=\"checkb" +
"ox\" class=\"enable-widget\" data-widget-id=\"3\" /><span></span></label>\r\n            " +
"    </span>\r\n              </div>\r\n              <label class=\"col-lg-10 col-for" +
"m-label\" for=\"\">");


            
            #line 342 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("Performance report"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");


            
            #line 344 "..\..\Views\Dashboard\Index.cshtml"
           }

            
            #line default
            #line hidden
WriteLiteral("          <div class=\"form-group kt-form__group row mrb-05\">\r\n            <div" +
" class=\"col-lg-2\">\r\n              <span class=\"kt-switch kt-switch--icon kt-switc" +
"h--info kt-switch--outline\">\r\n                <label><input type=\"checkbox\" cla" +
"ss=\"enable-widget\" data-widget-id=\"7\" /><span></span></label>\r\n              </s" +
"pan>\r\n            </div>\r\n            <label class=\"col-lg-10 col-form-label\" f" +
"or=\"\">");


            
            #line 350 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("30 days report"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n          <div class=\"form-group kt-form__group row m" +
"rb-05\">\r\n            <div class=\"col-lg-2\">\r\n              <span class=\"kt-switch" +
" kt-switch--icon kt-switch--info kt-switch--outline\">\r\n                <label><" +
"input type=\"checkbox\" class=\"enable-widget\" data-widget-id=\"8\" /><span></span></la" +
"bel>\r\n              </span>\r\n            </div>\r\n            <label class=\"col" +
"-lg-10 col-form-label\" for=\"\">");


            
            #line 358 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("My print jobs"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n          <div class=\"form-group kt-form__group row mrb" +
"-05\">\r\n            <div class=\"col-lg-2\">\r\n              <span class=\"kt-switch kt" +
"-switch--icon kt-switch--info kt-switch--outline\">\r\n                <label><input " +
"type=\"checkbox\" class=\"enable-widget\" data-widget-id=\"11\" /><span></span></label>\r" +
"\n              </span>\r\n            </div>\r\n            <label class=\"col-lg-10 co" +
"l-form-label\" for=\"\">");


            
            #line 366 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("Default billing code"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n        </div>\r\n        <div class=\"col-lg-6 pdl-" +
"25\">\r\n");


            
            #line 370 "..\..\Views\Dashboard\Index.cshtml"
           if (User.IsInRole(nameof(RoleType.Admin))) {

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"form-group kt-form__group row mrb-05\">\r\n              <" +
"div class=\"col-lg-2\">\r\n                <span class=\"kt-switch kt-switch--icon kt" +
"-switch--info kt-switch--outline\">\r\n                  <label><input type=\"checkb" +
"ox\" class=\"enable-widget\" data-widget-id=\"2\" /><span></span></label>\r\n            " +
"    </span>\r\n              </div>\r\n              <label class=\"col-lg-10 col-for" +
"m-label\" for=\"\">");


            
            #line 377 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("At a glance"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");


WriteLiteral("            <div class=\"form-group kt-form__group row mrb-05\">\r\n              <" +
"div class=\"col-lg-2\">\r\n                <span class=\"kt-switch kt-switch--icon kt" +
"-switch--info kt-switch--outline\">\r\n                  <label><input type=\"checkb" +
"ox\" class=\"enable-widget\" data-widget-id=\"5\" /><span></span></label>\r\n            " +
"    </span>\r\n              </div>\r\n              <label class=\"col-lg-10 col-for" +
"m-label\" for=\"\">");


            
            #line 385 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("Database info"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");


            
            #line 387 "..\..\Views\Dashboard\Index.cshtml"
           }

            
            #line default
            #line hidden
WriteLiteral("          <div class=\"form-group kt-form__group row mrb-05\">\r\n            <div" +
" class=\"col-lg-2\">\r\n              <span class=\"kt-switch kt-switch--icon kt-switc" +
"h--info kt-switch--outline\">\r\n                <label><input type=\"checkbox\" cla" +
"ss=\"enable-widget\" data-widget-id=\"6\" /><span></span></label>\r\n              </s" +
"pan>\r\n            </div>\r\n            <label class=\"col-lg-10 col-form-label\" f" +
"or=\"\">");


            
            #line 393 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("User credentials"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n          <div class=\"form-group kt-form__group row m" +
"rb-05\">\r\n            <div class=\"col-lg-2\">\r\n              <span class=\"kt-switch" +
" kt-switch--icon kt-switch--info kt-switch--outline\">\r\n                <label><" +
"input type=\"checkbox\" class=\"enable-widget\" data-widget-id=\"13\" /><span></span></l" +
"abel>\r\n              </span>\r\n            </div>\r\n            <label class=\"col" +
"-lg-10 col-form-label\" for=\"\">");


            
            #line 401 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("User certificate"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n          <div class=\"form-group kt-form__group row m" +
"rb-05\">\r\n            <div class=\"col-lg-2\">\r\n              <span class=\"kt-switch" +
" kt-switch--icon kt-switch--info kt-switch--outline\">\r\n                <label><" +
"input type=\"checkbox\" class=\"enable-widget\" data-widget-id=\"9\" /><span></span></l" +
"abel>\r\n              </span>\r\n            </div>\r\n            <label class=\"col" +
"-lg-10 col-form-label\" for=\"\">");


            
            #line 409 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("External authorization"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n          <div class=\"form-group kt-form__group row m" +
"rb-05\">\r\n            <div class=\"col-lg-2\">\r\n              <span class=\"kt-switch" +
" kt-switch--icon kt-switch--info kt-switch--outline\">\r\n                <label><" +
"input type=\"checkbox\" class=\"enable-widget\" data-widget-id=\"10\" /><span></span></l" +
"abel>\r\n              </span>\r\n            </div>\r\n            <label class=\"col" +
"-lg-10 col-form-label\" for=\"\">");


            
            #line 417 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("My scans in ZenmeBex"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          </div>\r\n");


            
            #line 419 "..\..\Views\Dashboard\Index.cshtml"
           if (Model.Workflows.Count > 1) { 

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"form-group kt-form__group row mrb-05\">\r\n              <" +
"div class=\"col-lg-2\">\r\n                <span class=\"kt-switch kt-switch--icon kt" +
"-switch--info kt-switch--outline\">\r\n                  <label><input type=\"checkb" +
"ox\" class=\"enable-widget\" data-widget-id=\"12\" /><span></span></label>\r\n            " +
"    </span>\r\n              </div>\r\n              <label class=\"col-lg-10 col-for" +
"m-label\" for=\"\">");


            
            #line 424 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("Submit document"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");


            
            #line 426 "..\..\Views\Dashboard\Index.cshtml"
           }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n      </div>\r\n      <div class=\"modal-footer kt-form__action" +
"s--solid\" style=\"justify-content:space-between\">\r\n        <button type=\"button\" " +
"id=\"btnResetWidgets\" class=\"btn btn-brand kt-btn kt-btn--pill kt-btn--air pull-lef" +
"t\">");


            
            #line 429 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                        Write(_("Reset widgets"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <div>\r\n          <button type=\"button\" id=\"btnSetWidgets\" cl" +
"ass=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\">");


            
            #line 431 "..\..\Views\Dashboard\Index.cshtml"
                                                           Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n          <button type=\"button\" class=\"btn btn-secondary kt-btn kt-btn-" +
"-pill kt-btn--air\" data-dismiss=\"modal\">");


            
            #line 432 "..\..\Views\Dashboard\Index.cshtml"
                                                                      Write(_("Close"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n<!--end:" +
":Modal-->\r\n\r\n");


            
            #line 439 "..\..\Views\Dashboard\Index.cshtml"
 if (User.IsInRole(nameof(RoleType.Admin))) {

            
            #line default
            #line hidden
WriteLiteral("  <!-- Modal -->\r\n  <div class=\"modal fade\" id=\"activationModal\" tabindex=\"-" +
"1\" role=\"dialog\" aria-labelledby=\"exampleModalLabel\" aria-hidden=\"true\">\r\n    <d" +
"iv class=\"modal-dialog modal-lg modal-dialog-centered\" role=\"document\">\r\n      <" +
"div class=\"modal-content\">\r\n        <div class=\"modal-header\">\r\n          <h3>");


            
            #line 444 "..\..\Views\Dashboard\Index.cshtml"
                  Write(_("Activation"));

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n          <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-" +
"label=\"Close\">\r\n            <span aria-hidden=\"true\">&times;</span>\r\n          </" +
"button>\r\n        </div>\r\n        \r\n        <div class=\"modal-body\">\r\n");


            
            #line 450 "..\..\Views\Dashboard\Index.cshtml"
            
            
            #line default
            #line hidden
            using (Ajax.BeginForm("Activate", "Dashboard", null, new AjaxOptions { OnFailure = "handleAjaxError", OnSuccess = "processActivation"}, new { @class="form-horizontal", id = "activationForm" })){

            
            #line default
            #line hidden
WriteLiteral("            <div class=\"form-group kt-form__group row\">\r\n              <label cl" +
"ass=\"col-lg-3 col-form-label\" for=\"\">");


            
            #line 452 "..\..\Views\Dashboard\Index.cshtml"
                                Write(_("Activation type"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              <div class=\"col-lg-8\">\r\n                <div class=\"kt-radio" +
"-list\">\r\n                  <label class=\"kt-radio kt-radio--solid kt-radio--info" +
"\">\r\n                    <input type=\"radio\" name=\"activationtype\" checked=\"chec" +
"ked\" value=\"0\"> ");


            
            #line 456 "..\..\Views\Dashboard\Index.cshtml"
                                    Write(_("Online"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <span></span>\r\n                  </label>\r\n              " +
"    <label class=\"kt-radio kt-radio--solid kt-radio--info\">\r\n                    " +
"<input type=\"radio\" name=\"activationtype\" value=\"1\"> ");


            
            #line 459 "..\..\Views\Dashboard\Index.cshtml"
                                                            Write(_("Offline"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <span></span>\r\n                  </label>\r\n          " +
"      </div>\r\n              </div>\r\n            </div>\r\n");


WriteLiteral("            <div class=\"form-group kt-form__group row\">\r\n              <label cl" +
"ass=\"col-lg-3 col-form-label\" for=\"\">");


            
            #line 464 "..\..\Views\Dashboard\Index.cshtml"
                                Write(_("Serial number"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              <div class=\"col-lg-8\">\r\n");


WriteLiteral("                ");


            
            #line 466 "..\..\Views\Dashboard\Index.cshtml"
           Write(Html.TextBox("serialNumber", null, new { @class="form-control kt-input", requred = "requred", id="activationSN" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div class=\"invalid-feedback\">");


            
            #line 467 "..\..\Views\Dashboard\Index.cshtml"
                                        Write(_("This field has to be filled."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n              </div>\r\n            </div>\r\n");


            
            #line 469 "..\..\Views\Dashboard\Index.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        <div class=\"form-group kt-form__group row hidden\" id=\"offlineActivation" +
"Form\">\r\n          <div class=\"col-lg-12\">\r\n            <div class=\"form-group kt--margin-top-10 kt-margin-b-5\">\r\n              <div class=\"alert alert-secondary kt-font-bol" +
"d\" role=\"alert\">\r\n");


WriteLiteral("                ");


            
            #line 474 "..\..\Views\Dashboard\Index.cshtml"
           Write(_("Please visit the site https://partner.zenmebex.com/Licences/ODActivation and perform activation with the following request code. The generated file then upload into the field below."));

            
            #line default
            #line hidden
WriteLiteral("\r\n              </div>\r\n            </div>\r\n            <div class=\"form-group kt--margin-top-10\">\r\n              <div class=\"alert alert-success kt-font-bold\" style=\"word-break: break-" +
"all;\" role=\"alert\" id=\"activationRequestFill\"></div>\r\n            </" +
"div>\r\n          </div>\r\n            <div class=\"col-lg-12\">\r\n              <div " +
"class=\"kt-dropzone kt-dropzone-info\" action=\"/Dashboard/LicenceUpload\" id=\"licenceD" +
"ropzone\">\r\n                <div class=\"kt-dropzone__msg dz-message needsclick mrt-" +
"0 mrb-0\">\r\n                  <h3 class=\"kt-dropzone__msg-title\">");


            
            #line 481 "..\..\Views\Dashboard\Index.cshtml"
                                 Write(_("Drop files here or click to select"));

            
            #line default
            #line hidden
WriteLiteral(".</h3>\r\n                </div>\r\n              </div>\r\n            </div>\r\n" +
"          </div>\r\n        </div>\r\n        <div class=\"modal-footer\">\r\n          <" +
"button type=\"button\" id=\"activationSubmit\" class=\"btn btn-info kt-btn\">");


            
            #line 487 "..\..\Views\Dashboard\Index.cshtml"
                                                                    Write(_("Activate"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n          <button type=\"button\" class=\"btn btn-secondary kt-btn\" data-dis" +
"miss=\"modal\">");


            
            #line 488 "..\..\Views\Dashboard\Index.cshtml"
                                                                      Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n      </div>\r\n    </div>\r\n  </div>\r\n");


WriteLiteral("  <!--end::Modal-->\r\n");


            
            #line 493 "..\..\Views\Dashboard\Index.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n<!-- Modal -->\r\n<div class=\"modal fade\" id=\"popupAuthModal\" tabindex=\"-1\" rol" +
"e=\"dialog\" aria-labelledby=\"exampleModalLabel\" aria-hidden=\"true\">\r\n  <div class=\"" +
"modal-dialog modal-lg modal-dialog-centered\" role=\"document\">\r\n    <div class=\"mod" +
"al-content\">\r\n      <div class=\"modal-header\">\r\n        <h3 id=\"googleHeader\">");


            
            #line 500 "..\..\Views\Dashboard\Index.cshtml"
                       Write(_("Google Authentication code"));

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n        <h3 id=\"onedriveHeader\">");


            
            #line 501 "..\..\Views\Dashboard\Index.cshtml"
                           Write(_("OneDrive Authorization"));

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n        <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-" +
"label=\"Close\">\r\n          <span aria-hidden=\"true\">&times;</span>\r\n        </" +
"button>\r\n      </div>\r\n");


            
            #line 505 "..\..\Views\Dashboard\Index.cshtml"
     using (Html.BeginForm("FinishAuthorization", "Dashboard", FormMethod.Post, new { @class = "form-horizontal", @autocomplete = "off" })) {

            
            #line default
            #line hidden
WriteLiteral("        <div class=\"modal-body\">\r\n          <input type=\"hidden\" id=\"state\" name" +
"=\"state\" />\r\n          <input type=\"hidden\" id=\"type\" name=\"type\" />\r\n          " +
"<div class=\"form-group kt-form__group row\">\r\n            <label class=\"col-lg-3 " +
"col-form-label\" id=\"googleTitle\">");


            
            #line 510 "..\..\Views\Dashboard\Index.cshtml"
                                          Write(_("Google code"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <label class=\"col-lg-3 col-form-label\" id=\"onedriveTitle\">");


            
            #line 511 "..\..\Views\Dashboard\Index.cshtml"
                                                  Write(_("OneDrive redirect URL"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-lg-8\">");


            
            #line 512 "..\..\Views\Dashboard\Index.cshtml"
                             Write(Html.TextBox("code", null, new {@class = "form-control kt-input", required = "required"}));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n          </div>\r\n        </div>\r\n");


WriteLiteral("        <div class=\"modal-footer\">\r\n          <button type=\"submit\" id=\"\" class=" +
"\"btn btn-info kt-btn \">");


            
            #line 516 "..\..\Views\Dashboard\Index.cshtml"
                                                  Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n          <button type=\"button\" class=\"btn btn-secondary kt-btn \" data" +
"-dismiss=\"modal\">");


            
            #line 517 "..\..\Views\Dashboard\Index.cshtml"
                                                                    Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n");


            
            #line 519 "..\..\Views\Dashboard\Index.cshtml"
     }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n  </div>\r\n</div>\r\n<!--end::Modal-->\r\n");


        }
    }
}

#pragma warning restore 1591
