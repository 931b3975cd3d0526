#pragma warning disable 1591

namespace ASP
{
    using ZenmeBex.Web;
    using ZenmeBex.Web.Helpers;
    using ZenmeBex.Web.License;
    using System;
    using System.Data.Entity;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_License.cshtml")]
    public class _Views_Dashboard__License_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.License.LicenseInfo>
    {
        public System.Web.WebPages.HelperResult LicensedDevices(int value, string label) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
            
            #line 43 "..\..\Views\Dashboard\_License.cshtml"
 if(value > 0) {
            
            #line default
            #line hidden
                WriteLiteralTo(__razor_helper_writer, "    <span");
                WriteLiteralTo(__razor_helper_writer, " class=\'kt-font-bold\'");
                WriteLiteralTo(__razor_helper_writer, ">");
                
            
            #line 45 "..\..\Views\Dashboard\_License.cshtml"
                WriteTo(__razor_helper_writer, label);
                
            
            #line default
            #line hidden
                WriteLiteralTo(__razor_helper_writer, ":</span> ");
                
            
            #line 45 "..\..\Views\Dashboard\_License.cshtml"
                              WriteTo(__razor_helper_writer, value);
                
            
            #line default
            #line hidden
                WriteLiteralTo(__razor_helper_writer, " <br>\r\n");
                
            
            #line 46 "..\..\Views\Dashboard\_License.cshtml"
 }
            
            #line default
            #line hidden
            });
        }
        public _Views_Dashboard__License_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"kt-widget13 pd-0\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n    <span");

WriteLiteral(" class=\"kt-widget13__desc\"");

WriteLiteral(">");

       Write(@_("License for"));

WriteLiteral("</span>\r\n    <span");

WriteLiteral(" class=\"kt-widget13__text kt-widget13__text--bold\"");

WriteLiteral(">");

            Write(Model.Organization);

WriteLiteral("</span>\r\n  </div>\r\n  <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n    <span");

WriteLiteral(" class=\"kt-widget13__desc\"");

WriteLiteral(">");

       Write(@_("License type"));

WriteLiteral("</span>\r\n    <span");

WriteLiteral(" class=\"kt-widget13__text kt-widget13__text--bold\"");

WriteLiteral(">");

            Write(Model.Type);

WriteLiteral("</span>\r\n  </div>\r\n\r\n  <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n    <span");

WriteLiteral(" class=\"kt-widget13__desc kt-align-right\"");

WriteLiteral(">");

               Write(@_("License number"));

WriteLiteral("</span>\r\n    <span");

WriteLiteral(" class=\"kt-widget13__text kt-widget13__text--bold\"");

WriteLiteral(">");

            Write(Model.Number);

WriteLiteral("</span>\r\n  </div>\r\n  <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n    <span");

WriteLiteral(" class=\"kt-widget13__desc\"");

WriteLiteral(">");

       Write(@_("Software support"));

WriteLiteral("</span>\r\n    <span");

WriteLiteral(" class=\"kt-widget13__text kt-widget13__text--bold\"");

WriteLiteral(">");

            Write(string.Format("{0:dd.MM. yyyy}", Model.Sla));

WriteLiteral("</span>\r\n  </div>\r\n");

            
            #line 16 "..\..\Views\Dashboard\_License.cshtml"
 if(Model.ValidUntil.Year < 2100) {
            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" class=\"kt-widget13__desc\"");

WriteLiteral(">");

         Write(@_("Valid until"));

WriteLiteral(" (");

                                Write(Model.Type);

WriteLiteral(")</span>\r\n      <span");

WriteAttribute("class", Tuple.Create(" class=\"", 1242), Tuple.Create("\"", 1347)
                        
            #line 18 "..\..\Views\Dashboard\_License.cshtml"
, Tuple.Create(Tuple.Create("", 1250), Tuple.Create("kt-widget13__text", 1250), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 1267), Tuple.Create("kt-widget13__text--bold", 1268), true)
, Tuple.Create(Tuple.Create(" ", 1291), Tuple.Create(
            #line 18 "..\..\Views\Dashboard\_License.cshtml"
                 Model.DaysToExpiration()<7?"kt-font-danger":""
            
            #line default
            #line hidden
, 1292), false)
);

WriteLiteral(">");

                                                                  Write(string.Format("{0:dd.MM. yyyy}", Model.ValidUntil));

WriteLiteral("</span>\r\n    </div>\r\n");

            
            #line 20 "..\..\Views\Dashboard\_License.cshtml"
 }
            
            #line default
            #line hidden
WriteLiteral("  <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n    <span");

WriteLiteral(" class=\"kt-widget13__desc\"");

WriteLiteral(" data-container=\"body\"");

WriteLiteral(" data-html=\"true\"");

WriteLiteral(" data-toggle=\"kt-tooltip\"");

WriteLiteral(" data-placement=\"right\"");

WriteLiteral(" data-title=\"<div class=\'kt-align-left\'>\r\n");

WriteLiteral("        ");

            Write(LicensedDevices(Model.Full, __("Full")));

WriteLiteral("\r\n");

WriteLiteral("        ");

            Write(LicensedDevices(Model.Print, __("Print")));

WriteLiteral("\r\n");

WriteLiteral("        ");

            Write(LicensedDevices(Model.Capture, __("Capture")));

WriteLiteral("\r\n");

WriteLiteral("        ");

            Write(LicensedDevices(Model.NetworkDevices, __("Network devices")));

WriteLiteral("\r\n      </div>\"");

WriteLiteral("\r\n    >\r\n      <i");

WriteLiteral(" class=\"fa fa-info-circle dinlinenb\"");

WriteLiteral("></i> ");

            Write(@_("Devices"));

WriteLiteral("\r\n    </span>\r\n    <span");

WriteLiteral(" class=\"kt-widget13__text\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-widget13__text kt-widget13__text--bold d-inline-block pdl-0\"");

WriteLiteral(" style=\"min-width:40px;\"");

WriteLiteral(">");

            Write(Model.Mfps + Model.NetworkDevices);

WriteLiteral("</div>\r\n    </span>\r\n  </div>\r\n");

            
            #line 35 "..\..\Views\Dashboard\_License.cshtml"
 if(Model.InputSource > 0) {
            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"kt-widget13__item mrb-10\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" class=\"kt-widget13__desc\"");

WriteLiteral(">");

         Write(@_("Input sources"));

WriteLiteral("</span>\r\n      <span");

WriteLiteral(" class=\"kt-widget13__text kt-widget13__text--bold\"");

WriteLiteral(">");

              Write(Model.InputSource);

WriteLiteral("</span>\r\n    </div>\r\n");

            
            #line 38 "..\..\Views\Dashboard\_License.cshtml"
 }
            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
