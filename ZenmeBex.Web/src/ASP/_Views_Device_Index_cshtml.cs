namespace ASP
{
    using System;
    using System.Dynamic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;    
    using ZenmeBex.Contracts.Entities;
    using ZenmeBex.Contracts.Enums;
    using ZenmeBex.Web.Helpers;
    using ZenmeBex.Web.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Device/Index.cshtml")]
    public class _Views_Device_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Models.DeviceIndexViewModel>
    {
        public _Views_Device_Index_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 5 "..\..\Views\Device\Index.cshtml"
  
    ViewBag.Title = _("Device list");
    ViewBag.Help = "Device.html";
    ViewBag.Js = "device-index.js";

            
            #line default
            #line hidden
WriteLiteral("\r\n<script>\r\n");

            
            #line 15 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("editentLng", __("Edit device")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 16 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("createentLng", __("Create device")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 17 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("tagsLng", __("Tags")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 18 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("locationLng", __("Location")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 19 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("vendorLng", __("Vendor")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 20 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("nameLng", __("Name")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 21 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("licenseLng", __("License")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 22 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("ipaddLng", __("IP address")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 23 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("itemLng", __("device")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 24 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("itemsLng", __("devices")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("addtagsLng", __("Do you want to add selected tags to {0} devices?")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 26 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("remtagsLng", __("Do you want to remove selected tags from {0} devices?")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 27 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("setitLng", __("Yes, set it!")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 28 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("installing", __("Installing...")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 29 "..\..\Views\Device\Index.cshtml"
Write(Html.JavascriptTranslation("availableLng", __("available")));

            
            #line default
            #line hidden
WriteLiteral("\r\n</script>\r\n\r\n");

            
            #line 33 "..\..\Views\Device\Index.cshtml"
Write(Html.ValidationSummary());

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div class=\"kt-content kt-grid__item kt-grid__item--fluid\">\r\n  <div" +
" class=\"kt-portlet kt-portlet--mobile\">\r\n    <div class=\"kt-portlet__head kt-port" +
"let--head-lg\">\r\n      <div class=\"kt-portlet__head-label\">\r\n        <div c" +
"lass=\"kt-input-icon kt-input-icon--left input-group\">\r\n          <input type" +
"=\"text\" class=\"form-control kt-input\" placeholder=\"");

            
            #line 42 "..\..\Views\Device\Index.cshtml"
                                                  Write(_("Search"));

            
            #line default
            #line hidden
WriteLiteral("...\" id=\"generalSearch\">\r\n          <span class=\"kt-input-icon__icon k" +
"t-input-icon__icon--left\">\r\n            <span><i class=\"la la-search\"></i></spa" +
"n>\r\n          </span>\r\n          <div class=\"input-group-append\">\r\n            <" +
"button id=\"advSearchBtn\" class=\"btn btn-info btn-icon\" type=\"button\" title=\"");

            
            #line 46 "..\..\Views\Device\Index.cshtml"
                                                                                 Write(_("Advanced search"));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"la la-angle-double-down\"></i></button>\r\n          </div>\r\n      " +
"  </div>\r\n      </div>\r\n      <div class=\"kt-portlet__head-toolbar\">\r\n        <div" +
" class=\"kt-portlet__head-wrapper\">\r\n          <div class=\"kt-portlet__head-actio" +
"ns\">\r\n            <a href=\"\" class=\"btn btn-success btn-elevate btn-pill btn-ic" +
"on-sm\" data-toggle=\"modal\" data-target=\"#deviceModal\" data-backdrop=\"static\" da" +
"ta-keyboard=\"false\" id=\"btnCreateModal\">\r\n              <i class=\"la la-plus\"></i" +
">\r\n              ");

            
            #line 57 "..\..\Views\Device\Index.cshtml"
         Write(_("Add device"));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </a>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </d" +
"iv>\r\n    <div id=\"refresh-table-cnt\">\r\n      <div class=\"kt-portlet__body\" id=\"re" +
"fresh-table\">\r\n        <div id=\"hide-progres\" class=\"pd-10 kt-font-bold kt-font-d" +
"anger hidden mrl-05\"><div class=\"kt-spinner kt-spinner--v2 kt-spinner--danger di" +
"nline fix-spinner mrr-05\"></div><span class=\"kt-font-lg\">");

            
            #line 73 "..\..\Views\Device\Index.cshtml"
                                                                     Write(_("Installing new device"));

            
            #line default
            #line hidden
WriteLiteral("</span></div>\r\n        <!--begin: Search Form -->\r\n        <div id=\"adv" +
"SearchForm\" class=\"kt-form kt-margin-b-20 hidden mrl-05\">\r\n\r\n          <div c" +
"lass=\"row kt--margin-bottom-20\">\r\n            <div class=\"col-lg-3 kt--margin" +
"-bottom-10\" style=\"max-width: 20%\">\r\n              <label>");

            
            #line 80 "..\..\Views\Device\Index.cshtml"
                  Write(_("Location"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              <input class=\"form-control kt-input\" id=\"locationFilter\" type=\"text\" />\r\n" +
"            </div>\r\n            <div class=\"col-lg-3 kt--margin-bottom-10\" style=\"max-width: 20%\">\r\n" +
"              <label>");

            
            #line 84 "..\..\Views\Device\Index.cshtml"
                  Write(_("Vendor"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              ");

            
            #line 85 "..\..\Views\Device\Index.cshtml"
         Write(Html.DropDownList("vendorFilter", Model.VendorList, new
        {
          @class = "form-control kt-bootstrap-select"
        }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div class=\"col-lg-3 kt--margin-bottom-10\" style=\"max-width: 2" +
"0%\">\r\n              <label>");

            
            #line 94 "..\..\Views\Device\Index.cshtml"
                  Write(_("License"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              ");

            
            #line 95 "..\..\Views\Device\Index.cshtml"
         Write(Html.DropDownList("licenseFilter", Enum.GetValues(typeof(ZenmeBex.Contracts.Enums.MfpLicense))
                                      .Cast<ZenmeBex.Contracts.Enums.MfpLicense>()
                                      .Select(x => new SelectListItem { Text = __(x.ToString()), Value = x.ToString() }), "", new
                                      {
                                        @class = "form-control kt-bootstrap-select"
                                      }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div class=\"col-lg-3 kt--margin-bottom-10\" style=\"max-width:" +
" 20%\">\r\n              <label>");

            
            #line 107 "..\..\Views\Device\Index.cshtml"
                  Write(_("Model"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              <input class=\"form-control kt-input\" id=\"modelFilter\" type=\"text\"" +
" />\r\n            </div>\r\n            <div class=\"col-lg-3 kt--margin-bottom-10\" " +
"style=\"max-width:20%\">\r\n              <label>");

            
            #line 111 "..\..\Views\Device\Index.cshtml"
                  Write(_("S/N"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n              <input class=\"form-control kt-input\" id=\"serialFilter\" type" +
"=\"text\" />\r\n            </div>\r\n          </div>\r\n\r\n          <div class=\"row\">\r" +
"\n            <div class=\"col-lg-12 mrt-15\">\r\n");

            
            #line 118 "..\..\Views\Device\Index.cshtml"
               foreach (var item in Model.Tags)
              {

            
            #line default
            #line hidden
WriteLiteral("                <span class=\"kt-badge kt-badge--inline kt-badge--pill grays" +
"cale tagFilter\" data-id=\"");

            
            #line 120 "..\..\Views\Device\Index.cshtml"
                                                          Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\" data-name=\"");

            
            #line 120 "..\..\Views\Device\Index.cshtml"
                                                                           Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("\" data-type=\"filter\" style=\"background-color:");

            
            #line 120 "..\..\Views\Device\Index.cshtml"
                                                                                                                Write(item.Color);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 120 "..\..\Views\Device\Index.cshtml"
                                                                                                                                 Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 121 "..\..\Views\Device\Index.cshtml"
              }

            
            #line default
            #line hidden
WriteLiteral("              ");

            
            #line 122 "..\..\Views\Device\Index.cshtml"
         Write(Html.ListBox("SelectedTagsFilter", new SelectList(Model.Tags, "Name", "Name"), new
              {
              @class = "form-control hidden",
              multiple = "multiple",
              }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n          </div>\r\n          <div class=\"kt-separator kt-separat" +
"or--md kt-separator--dashed kt-margin-t-15\"></div>\r\n        </div>\r\n\r\n        <di" +
"v class=\"kt-form kt-form--label-align-right kt--margin-bottom-30 collapse\" id=\"k" +
"t_datatable_group_action_form\">\r\n          <div class=\"row align-items-center m" +
"rs-0\">\r\n            <div class=\"kt-form__group kt-form__group--inline col-lg-" +
"6\">\r\n              <div class=\"kt-form__label kt-form__label-no-wrap\">\r\n     " +
"           <label class=\"kt--font-bold kt--font-danger-\">\r\n                  ");

            
            #line 139 "..\..\Views\Device\Index.cshtml"
                    Write(_("Selected"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                  <span id=\"kt_datatable_selected_number\">0</span> ");

            
            #line 140 "..\..\Views\Device\Index.cshtml"
                                                            Write(_("records"));

            
            #line default
            #line hidden
WriteLiteral(":\r\n                </label>\r\n              </div>\r\n              <div class=\"kt-form__control\">\r\n" +
"                <button class=\"btn btn-sm btn-info btnMultipleInstall hideInstalBtns\" data-type=\"install\" data-function=\"");

            
            #line 144 "..\..\Views\Device\Index.cshtml"
                                                                                                         Write(_("Installing..."));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 144 "..\..\Views\Device\Index.cshtml"
                                                                                                                              Write(_("Install"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                <button class=\"btn btn-sm btn-danger mrr-10 btnMultipl" +
"eInstall hideInstalBtns\" data-type=\"uninstall\" data-function=\"");

            
            #line 145 "..\..\Views\Device\Index.cshtml"
                                                                                                                                   Write(_("Uninstalling..."));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 145 "..\..\Views\Device\Index.cshtml"
                                                                                                                                                         Write(_("Uninstall"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                <button class=\"btn btn-sm btn-brand mrr-10\" id=\"btnM" +
"anageLicense\" data-toggle=\"modal\" data-target=\"#manageLiceseModal\" data-backdrop" +
"=\"static\" data-keyboard=\"false\">");

            
            #line 146 "..\..\Views\Device\Index.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(_("Manage licenses"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                <button class=\"btn btn-sm btn-danger\" id=\"btnMultipleDe" +
"lete\"><i class=\"la la-trash\"></i>");

            
            #line 147 "..\..\Views\Device\Index.cshtml"
                                                                                                                                                                                                            Write(_("Delete Selected"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n              </div>\r\n            </div>\r\n            <div cla" +
"ss=\"col-lg-6 ver-flex-auto-sides\">\r\n              <div>\r\n");

            
            #line 151 "..\..\Views\Device\Index.cshtml"
                       foreach (var item in Model.Tags)
                      {

            
            #line default
            #line hidden
WriteLiteral("                  <span class=\"kt-badge kt-badge--inline kt-badge--pi" +
"ll grayscale tagFilter mrr-05 mrt-05\" data-id=\"");

            
            #line 152 "..\..\Views\Device\Index.cshtml"
                                                                                          Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\" data-name=\"");

            
            #line 152 "..\..\Views\Device\Index.cshtml"
                                                                                                              Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("\" data-type=\"masedit\" style=\"background-color:");

            
            #line 152 "..\..\Views\Device\Index.cshtml"
                                                                                                                                                        Write(item.Color);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 152 "..\..\Views\Device\Index.cshtml"
                                                                                                                                                                         Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 153 "..\..\Views\Device\Index.cshtml"
                      }

            
            #line default
            #line hidden
WriteLiteral("                ");

            
            #line 154 "..\..\Views\Device\Index.cshtml"
                   Write(Html.ListBox("SelectedTagsMasEdit", new SelectList(Model.Tags, "Id", "Name"), new
                        {
                        @class = "form-control hidden",
                        multiple = "multiple",
                        }));

            
            #line default
            #line hidden
WriteLiteral("\r\n              </div>\r\n              <div style=\"min-width:250px;\">\r\n        " +
"        <button class=\"btn btn-sm btn-info mrr-05 mrt-05\" data-type=\"add\" id=\"btnM" +
"ultTags\">");

            
            #line 163 "..\..\Views\Device\Index.cshtml"
                                                                                     Write(_("Add tags"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                <button class=\"btn btn-sm btn-danger mrt-05\" dat" +
"a-type=\"rem\" id=\"btnMultTags\">");

            
            #line 164 "..\..\Views\Device\Index.cshtml"
                                                             Write(_("Remove tags"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n              </div>\r\n            </div>\r\n          </div>\r\n" +
"          <div class=\"kt-separator kt-separator--md kt-separator--dashed\"></div>\r\n        </div>\r\n\r\n" +
"        <!--begin: Datatable -->\r\n        <table class=\"kt-datatable\" id=\"deviceList\" width=\"100%\">\r\n" +
"          <thead>\r\n            <tr>\r\n              <th data-field=\"RecordID\"></th>\r\n" +
"              <th data-field=\"");

            
            #line 177 "..\..\Views\Device\Index.cshtml"
                        Write(_("Name"));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 177 "..\..\Views\Device\Index.cshtml"
                                                 Write(_("Name"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");

            
            #line 178 "..\..\Views\Device\Index.cshtml"
                        Write(_("License"));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 178 "..\..\Views\Device\Index.cshtml"
                                                    Write(_("License"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");

            
            #line 179 "..\..\Views\Device\Index.cshtml"
                        Write(_("IP address"));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 179 "..\..\Views\Device\Index.cshtml"
                                                      Write(_("IP address"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");

            
            #line 180 "..\..\Views\Device\Index.cshtml"
                        Write(_("Location"));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 180 "..\..\Views\Device\Index.cshtml"
                                                     Write(_("Location"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");

            
            #line 181 "..\..\Views\Device\Index.cshtml"
                        Write(_("Tags"));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 181 "..\..\Views\Device\Index.cshtml"
                                              Write(_("Tags"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");

            
            #line 182 "..\..\Views\Device\Index.cshtml"
                        Write(_("Options"));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 182 "..\..\Views\Device\Index.cshtml"
                                                 Write(_("Options"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n          </thead>\r\n          <tbody id=\"\">\r\n");

            
            #line 185 "..\..\Views\Device\Index.cshtml"
              foreach (var item in Model.Devices)
              {
                Write(Html.Partial("_DeviceRow", item));
              }

            
            #line default
            #line hidden
WriteLiteral("          </tbody>\r\n        </table>\r\n        <!--end: Datatable -->\r\n     " +
" </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n\r\n<!-- Modal -->\r\n<div class=\"modal f" +
"ade\" id=\"deviceModal\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"Add/Edit devi" +
"ce\" aria-hidden=\"true\">\r\n  <div class=\"modal-dialog modal-lg modal-dialog-center" +
"ed\" role=\"document\">\r\n    <div class=\"modal-content\">\r\n      <div class=\"modal" +
"-header\">\r\n        <h5 class=\"modal-title\" id=\"modalTitle\">");

            
            #line 207 "..\..\Views\Device\Index.cshtml"
                                                     Write(_("Edit device"));

            
            #line default
            #line hidden
WriteLiteral("</h5>\r\n        <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\">\r\n" +
"          <span aria-hidden=\"true\">&times;</span>\r\n        </button>\r\n      </div>\r\n" +
"      <div class=\"modal-body\">\r\n        ");

            
            #line 213 "..\..\Views\Device\Index.cshtml"
   Write(_("Loading..."));

            
            #line default
            #line hidden
WriteLiteral("\r\n      </div>\r\n      <div class=\"modal-footer kt-form__actions--solid\">\r\n" +
"        <button type=\"button\" id=\"btnFormSubmit\" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\">");

            
            #line 216 "..\..\Views\Device\Index.cshtml"
                                                                                Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button type=\"button\" class=\"btn btn-secondary kt-btn kt-btn--" +
"pill kt-btn--air\" data-dismiss=\"modal\">");

            
            #line 217 "..\..\Views\Device\Index.cshtml"
                                                                                                                                       Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n<!--end::Modal-->\r\n" +
"<!-- Modal -->\r\n<div class=\"modal fade\" id=\"massInstallMo" +
"dal\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"\" aria-hidden=\"true\">\r\n  <div " +
"class=\"modal-dialog modal-lg modal-dialog-centered\" role=\"document\">\r\n    <div c" +
"lass=\"modal-content\">\r\n      <div class=\"modal-header\">\r\n        <h5 class=\"mo" +
"dal-title\" id=\"modalTitle\">");

            
            #line 240 "..\..\Views\Device\Index.cshtml"
                                                     Write(_("Mass instalation of devices with same settings"));

            
            #line default
            #line hidden
WriteLiteral("</h5>\r\n        <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\">\r\n" +
"          <span aria-hidden=\"true\">&times;</span>\r\n        </button>\r\n      </div>\r\n" +
"      <div class=\"modal-body\">\r\n        <div class=\"kt-portlet__body kt-margin-l-15 kt-margin-r-15\">\r\n" +
"          <div class=\"alert alert-secondary\" role=\"alert\">\r\n            ");

            
            #line 248 "..\..\Views\Device\Index.cshtml"
       Write(_("Insert data in following format: \"Name\",\"IP\",\"Location\""));

            
            #line default
            #line hidden
WriteLiteral("\r\n          </div>\r\n          <div class=\"form-group kt-form__group row\">\r\n" +
"            <div class=\"col-lg-12\">\r\n" +
"              <input type=\"hidden\" name=\"id\" id=\"id\" class=\"form-control kt-input\" />\r\n" +
"              <textarea class=\"form-control autoresizeTextarea\" id=\"data\" name=\"data\" rows=\"5\"></textarea>\r\n" +
"            </div>\r\n          </div>\r\n        </div>\r\n      </div>\r\n" +
"      <div class=\"modal-footer kt-form__actions--solid\">\r\n" +
"        <button type=\"button\" id=\"btnMassInstallSubmit\" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\">");

            
            #line 258 "..\..\Views\Device\Index.cshtml"
                                                                                              Write(_("Install"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button type=\"button\" class=\"btn btn-secondary kt-btn kt-btn--" +
"pill kt-btn--air\" data-dismiss=\"modal\">");

            
            #line 259 "..\..\Views\Device\Index.cshtml"
                                                                                                                                       Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n<!--end::Modal-->\r\n");

WriteLiteral("\r\n<!-- Modal -->\r\n<div class=\"modal fade\" id=\"manageLiceseModal\" tabindex=\"-" +
"1\" role=\"dialog\" aria-labelledby=\"\" aria-hidden=\"true\">\r\n  <div class=\"modal-dia" +
"log modal-lg modal-dialog-centered\" role=\"document\">\r\n    <div class=\"modal-con" +
"tent\">\r\n      <div class=\"modal-header\">\r\n        <h5 class=\"modal-title\" id=" +
"\"modalTitle\">");

            
            #line 275 "..\..\Views\Device\Index.cshtml"
                                                     Write(_("Manage licenses"));

            
            #line default
            #line hidden
WriteLiteral("</h5>\r\n        <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\">\r\n" +
"          <span aria-hidden=\"true\">&times;</span>\r\n        </button>\r\n      </div>\r\n" +
"      <div class=\"modal-body\">\r\n        <div class=\"kt-portlet__body kt-margin-l-15 kt-margin-r-15\">\r\n\r\n" +
"          <div class=\"alert alert-secondary\" role=\"alert\">\r\n            ");

            
            #line 284 "..\..\Views\Device\Index.cshtml"
       Write(_("What license do you want to set to selected devices?"));

            
            #line default
            #line hidden
WriteLiteral("\r\n            (<span class=\"kt_datatable_selected_number\">0</span>&nbsp;");

            
            #line 285 "..\..\Views\Device\Index.cshtml"
                                                                Write(_("selected"));

            
            #line default
            #line hidden
WriteLiteral(")\r\n          </div>\r\n          <div class=\"form-group kt-form__group row\">\r\n            \r\n" +
"            <div class=\"col-9 mrl-20\">\r\n              <div class=\"kt-radio-list\">\r\n" +
"                <label class=\"kt-radio kt-radio--solid kt-radio--info licRadBtn licMfpOnly\">\r\n" +
"                  <input type=\"radio\" name=\"licenceRdBtn\" value=\"");

            
            #line 291 "..\..\Views\Device\Index.cshtml"
                                                                Write(MfpLicense.Full);

            
            #line default
            #line hidden
WriteLiteral("\"> ");

            
            #line 291 "..\..\Views\Device\Index.cshtml"
                                                                              Write(_(MfpLicense.Full));

            
            #line default
            #line hidden
WriteLiteral(" (<div class=\"avCnt dinline\">0</div>)\r\n                  <span></span>\r\n         " +
"       </label>\r\n                <label class=\"kt-radio kt-radio--solid kt-radio-" +
"-info licRadBtn licMfpOnly\">\r\n                  <input type=\"radio\" name=\"licenc" +
"eRdBtn\" value=\"");

            
            #line 294 "..\..\Views\Device\Index.cshtml"
                                                                Write(MfpLicense.Print);

            
            #line default
            #line hidden
WriteLiteral("\"> ");

            
            #line 294 "..\..\Views\Device\Index.cshtml"
                                                                                  Write(_(MfpLicense.Print));

            
            #line default
            #line hidden
WriteLiteral(" (<div class=\"avCnt dinline\">0</div>)\r\n                  <span></span>\r\n         " +
"       </label>\r\n                <label class=\"kt-radio kt-radio--solid kt-radio-" +
"-info licRadBtn licMfpOnly\">\r\n                  <input type=\"radio\" name=\"licenc" +
"eRdBtn\" value=\"");

            
            #line 297 "..\..\Views\Device\Index.cshtml"
                                                                Write(MfpLicense.Capture);

            
            #line default
            #line hidden
WriteLiteral("\"> ");

            
            #line 297 "..\..\Views\Device\Index.cshtml"
                                                                                          Write(_(MfpLicense.Capture));

            
            #line default
            #line hidden
WriteLiteral(" (<div class=\"avCnt dinline\">0</div>)\r\n                  <span></span>\r\n         " +
"       </label>\r\n                <label class=\"kt-radio kt-radio--solid kt-radio-" +
"-info licRadBtn licNetOnly\">\r\n                  <input type=\"radio\" name=\"licence" +
"RdBtn\" value=\"");

            
            #line 300 "..\..\Views\Device\Index.cshtml"
                                                                Write(MfpLicense.NetworkDevice);

            
            #line default
            #line hidden
WriteLiteral("\"> ");

            
            #line 300 "..\..\Views\Device\Index.cshtml"
                                                                            Write(_(MfpLicense.NetworkDevice));

            
            #line default
            #line hidden
WriteLiteral(" (<div class=\"avCnt dinline\">0</div>)\r\n                  <span></span>\r\n" +
"                </label>\r\n                <label class=\"kt-radio kt-radio--solid kt-radio--info licRadBtn\">\r\n" +
"                  <input type=\"radio\" name=\"licenceRdBtn\" checked=\"checked\" value=\"");

            
            #line 303 "..\..\Views\Device\Index.cshtml"
                                                                                                              Write(MfpLicense.NoLicense);

            
            #line default
            #line hidden
WriteLiteral("\"> ");

            
            #line 303 "..\..\Views\Device\Index.cshtml"
                                                                                                                                    Write(_(MfpLicense.NoLicense));

            
            #line default
            #line hidden
WriteLiteral("\r\n                  <span></span>\r\n                </label>\r\n              </div>\r\n" +
"              <br>\r\n              <div class=\"hidden\" id=\"netMfpCombWrn\">");

            
            #line 307 "..\..\Views\Device\Index.cshtml"
                                                 Write(_("No more options are available for a combination of MFP and Network devices."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n\r\n          </div>\r\n        </div>\r\n      </div>\r\n" +
"      <div class=\"modal-footer kt-form__actions--solid\">\r\n" +
"        <button type=\"button\" id=\"btnManageLicSubmit\" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\">");

            
            #line 313 "..\..\Views\Device\Index.cshtml"
                                                                                              Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button type=\"button\" class=\"btn btn-secondary kt-btn kt-btn--" +
"pill kt-btn--air\" data-dismiss=\"modal\">");

            
            #line 314 "..\..\Views\Device\Index.cshtml"
                                                                                                                                       Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n<!--end::Modal-->\r\n");

        }
    }
}
#pragma warning restore 1591
