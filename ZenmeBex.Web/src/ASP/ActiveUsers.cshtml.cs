namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using ZenmeBex;
    using ZenmeBex.Web.Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Collections.Concurrent;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Diagnostic\ActiveUsers.cshtml"
    using ZenmeBex.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Diagnostic\ActiveUsers.cshtml"
    using ZenmeBex.Web.Models;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Diagnostic/ActiveUsers.cshtml")]
    public class _Views_Diagnostic_ActiveUsers_cshtml : i18n.I18NWebViewPage<System.Collections.Generic.ICollection<ZenmeBex.Web.Helpers.AuthenticationHandshake>>
    {
        public _Views_Diagnostic_ActiveUsers_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 4 "..\..\Diagnostic\ActiveUsers.cshtml"
            ViewBag.Title = @_("Active users");
            
            #line default
            #line hidden
            
            #line 5 "..\..\Diagnostic\ActiveUsers.cshtml"
            ViewBag.Help = "Activeusers.html";
            
            #line default
            #line hidden
            
            #line 6 "..\..\Diagnostic\ActiveUsers.cshtml"
            ViewBag.Js = "active-users-index.js";
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script>\r\n");

WriteLiteral("  ");

            
            #line 9 "..\..\Diagnostic\ActiveUsers.cshtml"
Write(Html.JavascriptTranslation("youwantRemoveSesLng", __("Do you want to remove session from device {0}?")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 10 "..\..\Diagnostic\ActiveUsers.cshtml"
Write(Html.JavascriptTranslation("unexpectedLng", __("This action can cause UNEXPECTED behavior on device.")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 11 "..\..\Diagnostic\ActiveUsers.cshtml"
Write(Html.JavascriptTranslation("itemLng", __("device")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 12 "..\..\Diagnostic\ActiveUsers.cshtml"
Write(Html.JavascriptTranslation("itemsLng", __("devices")));

            
            #line default
            #line hidden
WriteLiteral("  \r\n");

WriteLiteral("  ");

            
            #line 13 "..\..\Diagnostic\ActiveUsers.cshtml"
Write(Html.JavascriptTranslation("noUsersLng", __("Currently, there is no active user.")));

            
            #line default
            #line hidden
WriteLiteral("\r\n</script>\r\n\r\n<div");

WriteLiteral(" class=\"kt-content kt-grid__item kt-grid__item--fluid\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"kt-portlet kt-portlet--mobile\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"kt-portlet__head kt-portlet--head-lg\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-portlet__head-label\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"kt-input-icon kt-input-icon--left input-group\"");

WriteLiteral(">\r\n          <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control kt-input\"");

WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 949), Tuple.Create("\"", 978)
, Tuple.Create(Tuple.Create("", 963), Tuple.Create<System.Object, System.Int32>(@_("Search")
, 963), false)
, Tuple.Create(Tuple.Create("", 975), Tuple.Create("...", 975), true)
);
WriteLiteral(" id=\"generalSearch\"");

WriteLiteral(">\r\n          <span");

WriteLiteral(" class=\"kt-input-icon__icon kt-input-icon__icon--left\"");

WriteLiteral(">\r\n            <span><i");

WriteLiteral(" class=\"la la-search\"");

WriteLiteral("></i></span>\r\n          </span>\r\n        </div>\r\n      </div>\r\n    </div>\r\n\r\n" +
"    <div");

WriteLiteral(" id=\"refresh-table-cnt\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-portlet__body\"");

WriteLiteral(" id=\"refresh-table\"");

WriteLiteral(">\r\n        \r\n        <table");

WriteLiteral(" class=\"kt-datatable\"");

WriteLiteral(" id=\"\"");

WriteLiteral(" width=\"100%\"");

WriteLiteral(">\r\n          <thead>\r\n            <tr>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 43 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("User"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 43 "..\..\Diagnostic\ActiveUsers.cshtml"
                         Write(@_("User"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 44 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("Login"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 44 "..\..\Diagnostic\ActiveUsers.cshtml"
                          Write(@_("Login"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 45 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("Device"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 45 "..\..\Diagnostic\ActiveUsers.cshtml"
                            Write(@_("Device"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 46 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("Ip"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 46 "..\..\Diagnostic\ActiveUsers.cshtml"
                        Write(@_("Ip"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 47 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("Since"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 47 "..\..\Diagnostic\ActiveUsers.cshtml"
                           Write(@_("Since"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 48 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("State"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 48 "..\..\Diagnostic\ActiveUsers.cshtml"
                           Write(@_("State"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th");

WriteLiteral(" data-field=\"");

            
            #line 49 "..\..\Diagnostic\ActiveUsers.cshtml"
            Write(@_("Options"));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 49 "..\..\Diagnostic\ActiveUsers.cshtml"
                              Write(@_("Options"));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n          </thead>\r\n          <tbody");

WriteLiteral(" id=\"\"");

WriteLiteral(">\r\n");

            
            #line 52 "..\..\Diagnostic\ActiveUsers.cshtml"
            
            
            #line default
            #line hidden
            
            #line 52 "..\..\Diagnostic\ActiveUsers.cshtml"
             foreach (var m in Model)
            {

            
            #line default
            #line hidden
WriteLiteral("              <tr");

WriteAttribute("id", Tuple.Create(" id=\"", 1952), Tuple.Create("\"", 2010)
, Tuple.Create(Tuple.Create("", 1957), Tuple.Create("row-", 1957), true)
            
            #line 53 "..\..\Diagnostic\ActiveUsers.cshtml"
, Tuple.Create(Tuple.Create("", 1961), Tuple.Create<System.Object, System.Int32>((m.Device != null ? m.Device.Id : 0)
            
            #line default
            #line hidden
, 1961), false)
);
WriteLiteral(">\r\n                <td>");

            
            #line 54 "..\..\Diagnostic\ActiveUsers.cshtml"
               Write(m.User != null ? m.User.UserName : string.Empty);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 55 "..\..\Diagnostic\ActiveUsers.cshtml"
               Write(m.User != null ? m.User.Login() : string.Empty);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 56 "..\..\Diagnostic\ActiveUsers.cshtml"
               Write(m.Device != null ? m.Device.Name : string.Empty);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 57 "..\..\Diagnostic\ActiveUsers.cshtml"
               Write(m.Device != null ? m.Device.Ip : string.Empty);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 58 "..\..\Diagnostic\ActiveUsers.cshtml"
               Write(m.AuthenticatedAt.ToString("g"));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 59 "..\..\Diagnostic\ActiveUsers.cshtml"
               Write(m.State);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>\r\n");

            
            #line 61 "..\..\Diagnostic\ActiveUsers.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 61 "..\..\Diagnostic\ActiveUsers.cshtml"
                     if (m.Device != null)
                    {

            
            #line default
            #line hidden
WriteLiteral("                  <div");

WriteLiteral(" class=\"realId\"");

WriteLiteral(" data-deletable=\"1\"");

WriteLiteral(" data-id=\"");

            
            #line 63 "..\..\Diagnostic\ActiveUsers.cshtml"
                                                   Write(m.Device.Ip);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-outline-danger btn-circle btn-icon deleteItemBtn\"");

WriteLiteral(" data-id=\"");

            
            #line 64 "..\..\Diagnostic\ActiveUsers.cshtml"
                                                                                                     Write(m.Device.Ip);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-title=\"");

            
            #line 64 "..\..\Diagnostic\ActiveUsers.cshtml"
                                                                                                                       Write(m.Device.Name);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2821), Tuple.Create("\"", 2841)
, Tuple.Create(Tuple.Create("", 2829), Tuple.Create<System.Object, System.Int32>(@_("Remove")
, 2829), false)
);
WriteLiteral("><i");

WriteLiteral(" class=\"la la-trash\"");

WriteLiteral("></i></button>\r\n                  </div>\r\n");

            
            #line 66 "..\..\Diagnostic\ActiveUsers.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n              </tr>\r\n");

            
            #line 69 "..\..\Diagnostic\ActiveUsers.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("          </tbody>\r\n        </table>\r\n        <!--end: Datatable -->\r\n      </div>" +
"\r\n    </div>\r\n  </div>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
