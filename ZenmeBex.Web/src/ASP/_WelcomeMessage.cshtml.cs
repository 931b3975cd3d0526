#pragma warning disable 1591

namespace ASP
{
    using ZenmeBex.Web;
    using ZenmeBex.Web.Helpers;
    using ZenmeBex.Web.License;
    using System.Data.Entity;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_WelcomeMessage.cshtml")]
    public class _Views_Dashboard__WelcomeMessage_cshtml : i18n.I18NWebViewPage<dynamic>
    {
        public _Views_Dashboard__WelcomeMessage_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Views\Dashboard\_WelcomeMessage.cshtml"
 if(!string.IsNullOrEmpty(StaticHolder.Configuration.Skin.WelcomeMessage)) {
            
            #line default
            #line hidden
WriteLiteral("  <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"col-lg-12\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-portlet kt-portlet--mobile\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"kt-portlet__head\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"kt-portlet__head-label\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" class=\"kt-portlet__head-icon\"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"flaticon-information\"");

WriteLiteral("></i>\r\n            </span>\r\n            <h3");

WriteLiteral(" class=\"kt-portlet__head-title\"");

WriteLiteral(">\r\n              <span>");

                Write(StaticHolder.Configuration.Skin.WelcomeMessage);

WriteLiteral("</span>\r\n            </h3>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"kt-portlet__head-toolbar\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"kt-portlet__head-group\"");

WriteLiteral(">\r\n              <button");

WriteLiteral(" class=\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portlet\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-close\"");

WriteLiteral("></i></button>\r\n            </div>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n  </div>\r\n");

            
            #line 23 "..\..\Views\Dashboard\_WelcomeMessage.cshtml"
 }
            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
