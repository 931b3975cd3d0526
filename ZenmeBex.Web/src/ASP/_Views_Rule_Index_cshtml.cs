namespace ASP
{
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
    
    #line 1 "..\..\Views\Rule\Index.cshtml"
    using ZenmeBex.Web;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Rule\Index.cshtml"
    using ZenmeBex.Web.Models;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Rule\Index.cshtml"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Rule\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Rule\Index.cshtml"
    
    #line default
    #line hidden
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [PageVirtualPathAttribute("~/Views/Rule/Index.cshtml")]
    public class _Views_Rule_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Models.RuleViewModel>
    {
        private string _e(string input)
        {
            return HttpUtility.JavaScriptStringEncode(__(input));
        }

        public _Views_Rule_Index_cshtml()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 7 "..\..\Views\Rule\Index.cshtml"
  
  ViewBag.Title = _("Rules");
  ViewBag.Help = "Rules.html";
  ViewBag.Js = "rule-index.js";


            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 12 "..\..\Views\Rule\Index.cshtml"
 var jsentry_is = _e("is");
 var jsentry_is_not = _e("is not");
 var jsentry_contains = _e("contains");
 var jsentry_matches = _e("matches");
 var jsentry_starts_with = _e("starts with");
 var jsentry_is_equal_to = _e("is equal to");
 var jsentry_greater_than = _e("is greater than");
 var jsentry_less_than = _e("is less than");
 var jsentry_all = _e("All");
 var jsentry_bw = _e("Black&white");
 var jsentry_reduced = _e("Reduced");
 var jsentry_color = _e("Color");
 var jsentry_price = _e("Price");

            
            #line default
            #line hidden
WriteLiteral("\r\n<script>\r\n");

            
            #line 23 "..\..\Views\Rule\Index.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "createentLng", __("Create rule")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 24 "..\..\Views\Rule\Index.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "editentLng", __("Edit rule")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "..\..\Views\Rule\Index.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "itemLng", __("rule")));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n  var formats = ['*', \'");
            
            #line 27 "..\..\Views\Rule\Index.cshtml"
     Write(Html.Raw(string.Join("', '", Enum.GetNames(typeof(ZenmeBex.Contracts.Enums.PaperFormat)))));

            
            #line default
            #line hidden
WriteLiteral("'];\r\n  var colority = { '*': '*', 'bw': '");
            
            #line 28 "..\..\Views\Rule\Index.cshtml"
             Write(jsentry_bw);

            
            #line default
            #line hidden
WriteLiteral("\', \'reduced\': \'");
            
            #line 28 "..\..\Views\Rule\Index.cshtml"
                                      Write(jsentry_reduced);

            
            #line default
            #line hidden
WriteLiteral("\', \'color\': \'");
            
            #line 28 "..\..\Views\Rule\Index.cshtml"
                                                               Write(jsentry_color);

            
            #line default
            #line hidden
WriteLiteral("\' };\r\n  var consumptionProperty = { \'all\': \'");
            
            #line 29 "..\..\Views\Rule\Index.cshtml"
                                 Write(jsentry_all);

            
            #line default
            #line hidden
WriteLiteral("\', \'bw\': \'");
            
            #line 29 "..\..\Views\Rule\Index.cshtml"
                                                    Write(jsentry_bw);

            
            #line default
            #line hidden
WriteLiteral("\', \'reduced\': \'");
            
            #line 29 "..\..\Views\Rule\Index.cshtml"
                                                                  Write(jsentry_reduced);

            
            #line default
            #line hidden
WriteLiteral("\', \'color\': \'");
            
            #line 29 "..\..\Views\Rule\Index.cshtml"
                                                                                       Write(jsentry_color);

            
            #line default
            #line hidden
WriteLiteral("\', \'price\': \'");
            
            #line 29 "..\..\Views\Rule\Index.cshtml"
                                                                                                              Write(jsentry_price);

            
            #line default
            #line hidden
WriteLiteral("\' };\r\n  var entityOperators = { \'Is\': \'");
            
            #line 30 "..\..\Views\Rule\Index.cshtml"
                               Write(jsentry_is);

            
            #line default
            #line hidden
WriteLiteral("\', \'Not\': \'");
            
            #line 30 "..\..\Views\Rule\Index.cshtml"
                                                   Write(jsentry_is_not);

            
            #line default
            #line hidden
WriteLiteral("\' };\r\n  var stringOperators = { \'StartsWith\': \'");
            
            #line 31 "..\..\Views\Rule\Index.cshtml"
                                       Write(jsentry_starts_with);

            
            #line default
            #line hidden
WriteLiteral("\', \'Equal\': \'");
            
            #line 31 "..\..\Views\Rule\Index.cshtml"
                                                                          Write(jsentry_is_equal_to);

            
            #line default
            #line hidden
WriteLiteral("\', \'Contains\': \'");
            
            #line 31 "..\..\Views\Rule\Index.cshtml"
                                                                                                  Write(jsentry_contains);

            
            #line default
            #line hidden
WriteLiteral("\', \'Matches\': \'");
            
            #line 31 "..\..\Views\Rule\Index.cshtml"
                                                                                                                               Write(jsentry_matches);

            
            #line default
            #line hidden
WriteLiteral("\' };\r\n  var numberOperators = { \'GreaterThan\': \'");
            
            #line 32 "..\..\Views\Rule\Index.cshtml"
                                     Write(jsentry_greater_than);

            
            #line default
            #line hidden
WriteLiteral("\', \'Equal\': \'");
            
            #line 32 "..\..\Views\Rule\Index.cshtml"
                                                                                  Write(jsentry_is_equal_to);

            
            #line default
            #line hidden
WriteLiteral("\', \'LessThan\': \'");
            
            #line 32 "..\..\Views\Rule\Index.cshtml"
                                                                                                           Write(jsentry_less_than);

            
            #line default
            #line hidden
WriteLiteral("\' };\r\n</script>\r\n\r\n\r\n<div class=\"kt-content kt-grid__item kt-grid__item--fluid\">\r\n " +
" <div class=\"kt-portlet kt-portlet--mobile\">\r\n    <div id=\"refresh-table-cnt\">\r\n " +
"     <div class=\"kt-portlet__body\" id=\"refresh-table\">\r\n        <!--begin: Dat" +
"atable -->\r\n        <table class=\"kt-datatable\" id=\"\" width=\"100%\">\r\n        " +
"  <thead>\r\n            <tr>\r\n              <th data-field=\"");
            
            #line 49 "..\..\Views\Rule\Index.cshtml"
                        Write(_("Rule name"));

            
            #line default
            #line hidden
WriteLiteral("\">");
            
            #line 49 "..\..\Views\Rule\Index.cshtml"
                                                      Write(_("Rule name"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");
            
            #line 50 "..\..\Views\Rule\Index.cshtml"
                        Write(_("Condition"));

            
            #line default
            #line hidden
WriteLiteral("\">");
            
            #line 50 "..\..\Views\Rule\Index.cshtml"
                                                       Write(_("Condition"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");
            
            #line 51 "..\..\Views\Rule\Index.cshtml"
                        Write(_("Actions"));

            
            #line default
            #line hidden
WriteLiteral("\">");
            
            #line 51 "..\..\Views\Rule\Index.cshtml"
                                                     Write(_("Actions"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th data-field=\"");
            
            #line 52 "..\..\Views\Rule\Index.cshtml"
                        Write(_("Options"));

            
            #line default
            #line hidden
WriteLiteral("\">");
            
            #line 52 "..\..\Views\Rule\Index.cshtml"
                                                     Write(_("Options"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n          </thead>\r\n          <tbody id=\"\">\r\n    " +
"        <tr>\r\n              <td><div class=\"kt-font-bolder\">");
            
            #line 56 "..\..\Views\Rule\Index.cshtml"
                                        Write(_("Rules executed during user authentication on device"));

            
            #line default
            #line hidden
WriteLiteral("</div></td>\r\n              <td></td>\r\n              <td></td>\r\n              <t" +
"d><button href=\"\" data-target=\"#ruleModal\" data-toggle=\"modal\" data-context=\"Lo" +
"gin\" data-backdrop=\"static\" data-keyboard=\"false\" id=\"btnCreateModal\" class=\"btn " +
"btn-success btn-elevate btn-circle btn-icon\"><i class=\"fa fa-plus\"></i></button>" +
"&nbsp;</td>\r\n            </tr>\r\n");

            
            #line 61 "..\..\Views\Rule\Index.cshtml"
            Model.Context = ZenmeBex.Rules.RuleContext.Login;
            
            #line default
            #line hidden
WriteLiteral("\r\n");
WriteLiteral("            ");
            
            #line 62 "..\..\Views\Rule\Index.cshtml"
       Write(Html.Partial("_RuleList", Model));

            
            #line default
            #line hidden
WriteLiteral(@"
            <tr>
              <td><div class=""kt-font-bolder"">");
            
            #line 64 "..\..\Views\Rule\Index.cshtml"
                                        Write(_("Rules executed before sending print job on device"));

            
            #line default
            #line hidden
WriteLiteral("</div></td>\r\n              <td></td>\r\n              <td></td>\r\n              <t" +
"d><button href=\"\" data-target=\"#ruleModal\" data-toggle=\"modal\" data-context=\"Be" +
"forePrint\" data-backdrop=\"static\" data-keyboard=\"false\" id=\"btnCreateModal\" class" +
"=\"btn btn-success btn-elevate btn-circle btn-icon\"><i class=\"fa fa-plus\"></i></bu" +
"tton>&nbsp;</td>\r\n            </tr>\r\n");

            
            #line 69 "..\..\Views\Rule\Index.cshtml"
            Model.Context = ZenmeBex.Rules.RuleContext.BeforePrint;
            
            #line default
            #line hidden
WriteLiteral("\r\n");
WriteLiteral("            ");
            
            #line 70 "..\..\Views\Rule\Index.cshtml"
       Write(Html.Partial("_RuleList", Model));

            
            #line default
            #line hidden
WriteLiteral(@"
            <tr>
              <td><div class=""kt-font-bolder"">");
            
            #line 72 "..\..\Views\Rule\Index.cshtml"
                                        Write(_("Rules executed before releasing any job on device"));

            
            #line default
            #line hidden
WriteLiteral("</div></td>\r\n              <td></td>\r\n              <td></td>\r\n              <t" +
"d><button href=\"\" data-target=\"#ruleModal\" data-toggle=\"modal\" data-context=\"Re" +
"leaseJob\" data-backdrop=\"static\" data-keyboard=\"false\" id=\"btnCreateModal\" class=" +
"\"btn btn-success btn-elevate btn-circle btn-icon\"><i class=\"fa fa-plus\"></i></but" +
"ton>&nbsp;</td>\r\n            </tr>\r\n");

            
            #line 77 "..\..\Views\Rule\Index.cshtml"
            Model.Context = ZenmeBex.Rules.RuleContext.ReleaseJob;
            
            #line default
            #line hidden
WriteLiteral("\r\n");
WriteLiteral("            ");
            
            #line 78 "..\..\Views\Rule\Index.cshtml"
       Write(Html.Partial("_RuleList", Model));

            
            #line default
            #line hidden
WriteLiteral(@"
          </tbody>
        </table>
        <!--end: Datatable -->
      </div>
    </div>
  </div>
</div>

<link href=""");
            
            #line 87 "..\..\Views\Rule\Index.cshtml"
        Write(Url.Content("~/Content/rule.css"));

            
            #line default
            #line hidden
WriteLiteral("\" rel=\"stylesheet\">\r\n<script src=\"");
            
            #line 88 "..\..\Views\Rule\Index.cshtml"
       Write(Url.Content("~/Scripts/rule.js"));

            
            #line default
            #line hidden
WriteLiteral(@""" type=""text/javascript""></script>

<!-- Modal -->
<div class=""modal fade"" id=""ruleModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""exampleModalLabel"" aria-hidden=""true"">
  <div class=""modal-dialog modal-lg modal-dialog-centered"" role=""document"" style=""min-width:900px !important;"">
    <div class=""modal-content"">
      <div class=""modal-header"">
        <h5 class=""modal-title"" id=""modalTitle"">");
            
            #line 93 "..\..\Views\Rule\Index.cshtml"
                                         Write(_("Edit rule"));

            
            #line default
            #line hidden
WriteLiteral(@"</h5>
        <button type=""button"" class=""close"" data-dismiss=""modal"" aria-label=""Close"">
          <span aria-hidden=""true"">&times;</span>
        </button>
      </div>
      <div class=""modal-body"" style=""min-height:500px;"">
");
WriteLiteral("        ");
            
            #line 99 "..\..\Views\Rule\Index.cshtml"
   Write(_("Loading..."));

            
            #line default
            #line hidden
WriteLiteral("\r\n      </div>\r\n      <div class=\"modal-footer\">\r\n        <button type=\"butto" +
"n\" id=\"btnFormSubmit\" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\">");
            
            #line 102 "..\..\Views\Rule\Index.cshtml"
                                                                 Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button type=\"button\" class=\"btn btn-secondary kt-btn kt-btn--pil" +
"l kt-btn--air\" data-dismiss=\"modal\">");
            
            #line 103 "..\..\Views\Rule\Index.cshtml"
                                                                                     Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n<!--end::Modal-->");
        }
    }
}
