#pragma warning disable 1591

namespace ASP
{
    using i18n;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.WebPages;
    using Microsoft.CSharp.RuntimeBinder;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Gdpr/Index.cshtml")]
    public class _Views_Gdpr_Index_cshtml : i18n.I18NWebViewPage<object>
    {
        public _Views_Gdpr_Index_cshtml()
        {
        }
        public override void Execute()
        {
            ViewBag.Title = "GDPR";
            
            ViewBag.Js = "gdpr-index.js";
            
            ViewBag.Help = "Gdpr.html";
            
WriteLiteral("\r\n\r\n<script>\r\n\tvar noMatchesS = \"");


            
            #line 11 "..\..\Views\Gdpr\Index.cshtml"
              Write(_("Unable to find any matches"));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n</script>\r\n\r\n<div class=\"kt-content kt-grid__item kt-grid__item--fluid\">\r\n  <d" +
"iv class=\"kt-portlet kt-portlet--mobile\">\r\n    <div class=\"kt-portlet__head k" +
"t-portlet--head-lg\">\r\n      <div class=\"kt-portlet__head-label\">\r\n        <" +
"div class=\"kt-form__group row\">\r\n          <label class=\"col-form-label\" for" +
"=\"\">");


            
            #line 18 "..\..\Views\Gdpr\Index.cshtml"
                                Write(_("User"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          <div class=\"col-lg-8 typeahead\"><input type=\"hidden\" n" +
"ame=\"userId\" id=\"userId\" /><input type=\"text\" name=\"user\" class=\"form-contro" +
"l kt-input\" id=\"user\" placeholder=\"");


            
            #line 20 "..\..\Views\Gdpr\Index.cshtml"
                                                                                     Write(_("User name"));

            
            #line default
            #line hidden
WriteLiteral("\" /></div>\r\n        </div>\r\n        <button type=\"button\" id=\"list\" clas" +
"s=\"btn btn-info kt-btn--wide kt-btn--md kt-margin-r-10\">");


            
            #line 22 "..\..\Views\Gdpr\Index.cshtml"
                                                                                               Write(_("List"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button type=\"button\" id=\"anonymize\" class=\"btn btn-succe" +
"ss kt-btn--wide kt-btn--md\">");


            
            #line 23 "..\..\Views\Gdpr\Index.cshtml"
                                                                                                 Write(_("Anonymize"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      </div>\r\n    </div>\r\n    <div class=\"kt-portlet__body\">\r\n  " +
"    <div id=\"log\"></div>\r\n    </div>\r\n  </div>\r\n</div>\r\n\r\n");


        }
    }
}
#pragma warning restore 1591
