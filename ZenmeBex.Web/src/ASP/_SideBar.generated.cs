#pragma warning disable 1591

namespace ASP
{
    #line hidden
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
    using System.ComponentModel.DataAnnotations;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Enums;
    using ZenmeBex.Web.Helpers;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_SideBar.cshtml")]
    public class _Views_Shared__SideBar_cshtml : i18n.I18NWebViewPage<dynamic>
    {
        public _Views_Shared__SideBar_cshtml()
        {
        }
        public override void Execute()
        {


WriteLiteral("\r\n<!-- BEGIN: Left Aside -->\r\n");

WriteLiteral("<button");

WriteLiteral(" class=\"kt-aside-close \"");

WriteLiteral(" id=\"kt_aside_close_btn\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-close\"");

WriteLiteral("></i></button>\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"kt-aside  kt-aside--fixed  kt-grid__item kt-grid kt-grid--desktop kt-grid--h" +
"or-desktop\"");

WriteLiteral(" id=\"kt_aside\"");

WriteLiteral(">\r\n\r\n  <div");

WriteLiteral(" class=\"kt-aside__brand kt-grid__item \"");

WriteLiteral(" id=\"kt_aside_brand\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"kt-aside__brand-logo\"");

WriteLiteral(">\r\n      <a");

WriteAttribute("href", Tuple.Create(" href=\"", 392), Tuple.Create("\"", 432)
, Tuple.Create(Tuple.Create("", 399), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Dashboard")
, 399), false)
);

WriteLiteral(">\r\n        <img");

WriteLiteral(" alt=\"Logo\"");

WriteLiteral(" id=\"main-logo\"");

WriteAttribute("src", Tuple.Create(" src=\"", 474), Tuple.Create("\"", 519)
, Tuple.Create(Tuple.Create("", 480), Tuple.Create<System.Object, System.Int32>(Href("~/Content/terminal/img/logo-inverse.png")
, 480), false)
);

WriteLiteral(" />\r\n      </a>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"kt-aside__brand-tools\"");

WriteLiteral(">\r\n      <button");

WriteLiteral(" class=\"kt-aside__brand-aside-toggler\"");

WriteLiteral(" id=\"kt_aside_toggler\"");

WriteLiteral(">\r\n        <span>\r\n          <svg");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" xmlns:xlink=\"http://www.w3.org/1999/xlink\"");

WriteLiteral(" width=\"24px\"");

WriteLiteral(" height=\"24px\"");

WriteLiteral(" viewBox=\"0 0 24 24\"");

WriteLiteral(" version=\"1.1\"");

WriteLiteral(" class=\"kt-svg-icon\"");

WriteLiteral(">\r\n            <g");

WriteLiteral(" stroke=\"none\"");

WriteLiteral(" stroke-width=\"1\"");

WriteLiteral(" fill=\"none\"");

WriteLiteral(" fill-rule=\"evenodd\"");

WriteLiteral(">\r\n              <polygon");

WriteLiteral(" id=\"Shape\"");

WriteLiteral(" points=\"0 0 24 0 24 24 0 24\"");

WriteLiteral(" />\r\n              <path");

WriteLiteral(" d=\"M5.29288961,6.70710318 C4.90236532,6.31657888 4.90236532,5.68341391 5.29288" +
"961,5.29288961 C5.68341391,4.90236532 6.31657888,4.90236532 6.70710318,5.29288" +
"961 L12.7071032,11.2928896 C13.0856821,11.6714686 13.0989277,12.281055 12.73715" +
"05,12.675721 L7.23715054,18.675721 C6.86395813,19.08284 6.23139076,19.1103429 " +
"5.82427177,18.7371505 C5.41715278,18.3639581 5.38964985,17.7313908 5.7628422" +
"6,17.3242718 L10.6158586,12.0300721 L5.29288961,6.70710318 Z\"");

WriteLiteral(" id=\"Path-94\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" transform=\"translate(8.999997, 11.999999) scale(-1, 1) translate(-8.99999" +
"7, -11.999999) \"");

WriteLiteral(" />\r\n              <path");

WriteLiteral(" d=\"M10.7071009,15.7071068 C10.3165766,16.0976311 9.68341162,16.0976311 9.2928" +
"8733,15.7071068 C8.90236304,15.3165825 8.90236304,14.6834175 9.29288733,14.29" +
"28932 L15.2928873,8.29289322 C15.6714663,7.91431428 16.2810527,7.90106866 16.6" +
"757187,8.26284586 L22.6757187,13.7628459 C23.0828377,14.1360383 23.1103407,14." +
"7686056 22.7371482,15.1757246 C22.3639558,15.5828436 21.7313885,15.6103465 21." +
"3242695,15.2371541 L16.0300699,10.3841378 L10.7071009,15.7071068 Z\"");

WriteLiteral(" id=\"Path-94\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" opacity=\"0.3\"");

WriteLiteral(" transform=\"translate(15.999997, 11.999999) scale(-1, 1) rotate(-270.000000)" +
" translate(-15.999997, -11.999999) \"");

WriteLiteral(" />\r\n            </g>\r\n          </svg>\r\n        </span>\r\n        <span>\r\n" +
"          <svg");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" xmlns:xlink=\"http://www.w3.org/1999/xlink\"");

WriteLiteral(" width=\"24px\"");

WriteLiteral(" height=\"24px\"");

WriteLiteral(" viewBox=\"0 0 24 24\"");

WriteLiteral(" version=\"1.1\"");

WriteLiteral(" class=\"kt-svg-icon\"");

WriteLiteral(">\r\n            <g");

WriteLiteral(" stroke=\"none\"");

WriteLiteral(" stroke-width=\"1\"");

WriteLiteral(" fill=\"none\"");

WriteLiteral(" fill-rule=\"evenodd\"");

WriteLiteral(">\r\n              <polygon");

WriteLiteral(" id=\"Shape\"");

WriteLiteral(" points=\"0 0 24 0 24 24 0 24\"");

WriteLiteral(" />\r\n              <path");

WriteLiteral(" d=\"M12.2928955,6.70710318 C11.9023712,6.31657888 11.9023712,5.68341391 12.2" +
"928955,5.29288961 C12.6834198,4.90236532 13.3165848,4.90236532 13.7071091,5.2" +
"9288961 L19.7071091,11.2928896 C20.085688,11.6714686 20.0989336,12.281055 19.7" +
"371564,12.675721 L14.2371564,18.675721 C13.863964,19.08284 13.2313966,19.11034" +
"29 12.8242777,18.7371505 C12.4171587,18.3639581 12.3896557,17.7313908 12.76284" +
"81,17.3242718 L17.6158645,12.0300721 L12.2928955,6.70710318 Z\"");

WriteLiteral(" id=\"Path-94\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" />\r\n              <path");

WriteLiteral(" d=\"M3.70710678,15.7071068 C3.31658249,16.0976311 2.68341751,16.0976311 2.292" +
"89322,15.7071068 C1.90236893,15.3165825 1.90236893,14.6834175 2.29289322,14.29" +
"28932 L8.29289322,8.29289322 C8.67147216,7.91431428 9.28105859,7.90106866 9.67" +
"572463,8.26284586 L15.6757246,13.7628459 C16.0828436,14.1360383 16.1103465,14." +
"7686056 15.7371541,15.1757246 C15.3639617,15.5828436 14.7313944,15.6103465 14." +
"3242754,15.2371541 L9.03007575,10.3841378 L3.70710678,15.7071068 Z\"");

WriteLiteral(" id=\"Path-94\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" opacity=\"0.3\"");

WriteLiteral(" transform=\"translate(9.000003, 11.999999) rotate(-270.000000) translate(-9" +
".000003, -11.999999) \"");

WriteLiteral(" />\r\n            </g>\r\n          </svg>\r\n        </span>\r\n" +
"      </button>\r\n\r\n      <!--\r\n      <button class=\"kt-aside__brand-aside" +
"-toggler kt-aside__brand-aside-toggler--left\" id=\"kt_aside_toggler\"><span></sp" +
"an></button>\r\n      -->\r\n    </div>\r\n  </div>\r\n\r\n\r\n  <!-- BEGIN: Aside " +
"Menu -->\r\n  <div");

WriteLiteral(" class=\"kt-aside-menu-wrapper kt-grid__item kt-grid__item--fluid\"");

WriteLiteral(" id=\"kt_aside_menu_wrapper\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"kt_aside_menu\"");

WriteLiteral(" class=\"kt-aside-menu \"");

WriteLiteral(" data-ktmenu-vertical=\"1\"");

WriteLiteral(" data-ktmenu-scroll=\"1\"");

WriteLiteral(" data-ktmenu-dropdown-timeout=\"500\"");

WriteLiteral(">\r\n      <ul");

WriteLiteral(" class=\"kt-menu__nav  kt-menu__nav--dropdown-submenu-arrow \"");

WriteLiteral(">\r\n        <li");

WriteAttribute("class", Tuple.Create(" class=\"", 4429), Tuple.Create("\"", 4497)
, Tuple.Create(Tuple.Create("", 4437), Tuple.Create("kt-menu__item", 4437), true)
, Tuple.Create(Tuple.Create(" ", 4450), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Dashboard")
, 4451), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n          <a");

WriteAttribute("href", Tuple.Create(" href=\"", 4534), Tuple.Create("\"", 4574)
, Tuple.Create(Tuple.Create("", 4541), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Dashboard")
, 4541), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"kt-menu__link-icon flaticon-line-graph\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

            Write(_("Dashboard"));

WriteLiteral("</span>\r\n          </a>\r\n        </li>\r\n        <!--<li class=\"kt-menu__sec" +
"tion \">\r\n            <h4 class=\"kt-menu__section-text\">Snippets</h4>\r\n      " +
"      <i class=\"kt-menu__section-icon flaticon-more-v2\"></i>\r\n        </li>-->" +
"\r\n");

        
#line 85 "..\..\Views\Shared\_SideBar.cshtml"
         if (ZenmeBex.Web.Helpers.StaticHolder.License.AllowPrint)
        { 

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 5017), Tuple.Create("\"", 5149)
, Tuple.Create(Tuple.Create("", 5025), Tuple.Create("kt-menu__item", 5025), true)
, Tuple.Create(Tuple.Create("  ", 5038), Tuple.Create("kt-menu__item--submenu", 5040), true)
, Tuple.Create(Tuple.Create(" ", 5062), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetMenuItemClass(Html
, new[] { "Report", "AutomaticReport", "JobList", "PriceList", "Project" })
, 5063), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" kt-menu-submenu-toggle=\"hover\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"kt-menu__link kt-menu__toggle\"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon flaticon-graphic\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                       Write(_("Report"));

WriteLiteral("</span><i");

WriteLiteral(" class=\"kt-menu__ver-arrow la la-angle-right\"");

WriteLiteral("></i>\r\n            </a>\r\n            <div");

WriteLiteral(" class=\"kt-menu__submenu \"");

WriteLiteral(">\r\n              <span");

WriteLiteral(" class=\"kt-menu__arrow\"");

WriteLiteral("></span>\r\n              <ul");

WriteLiteral(" class=\"kt-menu__subnav\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"kt-menu__item  kt-menu__item--parent\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral("></span></span></li>\r\n");

        
#line 102 "..\..\Views\Shared\_SideBar.cshtml"
                    if (ZenmeBex.Web.Helpers.StaticHolder.License.AllowPrint)
                    { 

WriteLiteral("                  <li");

WriteAttribute("class", Tuple.Create(" class=\"", 5873), Tuple.Create("\"", 5940)
, Tuple.Create(Tuple.Create("", 5881), Tuple.Create("kt-menu__item", 5881), true)
, Tuple.Create(Tuple.Create(" ", 5894), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "JobList")
, 5895), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5987), Tuple.Create("\"", 6025)
, Tuple.Create(Tuple.Create("", 5994), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "JobList")
, 5994), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                        Write(_("Job list"));

WriteLiteral("</span></a>\r\n                  </li>\r\n");

WriteLiteral("                  <li");

WriteAttribute("class", Tuple.Create(" class=\"", 6231), Tuple.Create("\"", 6304)
, Tuple.Create(Tuple.Create("", 6239), Tuple.Create("kt-menu__item", 6239), true)
, Tuple.Create(Tuple.Create(" ", 6252), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "ActivityLog", "JobList")
, 6253), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 6351), Tuple.Create("\"", 6395)
, Tuple.Create(Tuple.Create("", 6358), Tuple.Create<System.Object, System.Int32>(Url.Action("ActivityLog", "JobList")
, 6358), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                         Write(_("Activity log"));

WriteLiteral("</span></a>\r\n                  </li>\r\n");

        
#line 112 "..\..\Views\Shared\_SideBar.cshtml"
                    }

WriteLiteral("                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 6622), Tuple.Create("\"", 6688)
, Tuple.Create(Tuple.Create("", 6630), Tuple.Create("kt-menu__item", 6630), true)
, Tuple.Create(Tuple.Create(" ", 6643), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Report")
, 6644), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 6733), Tuple.Create("\"", 6770)
, Tuple.Create(Tuple.Create("", 6740), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Report")
, 6740), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                     Write(_("Standard report"));

WriteLiteral("</span></a>\r\n                </li>\r\n");

        
#line 116 "..\..\Views\Shared\_SideBar.cshtml"
                if (UserPrincipalHelper.IsInRole(User, WebInterface.Admin, WebInterface.Manager))
                {

#line default
#line hidden

WriteLiteral("                  <li");

WriteAttribute("class", Tuple.Create(" class=\"", 7079), Tuple.Create("\"", 7154)
, Tuple.Create(Tuple.Create("", 7087), Tuple.Create("kt-menu__item", 7087), true)
, Tuple.Create(Tuple.Create(" ", 7100), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "AutomaticReport")
, 7101), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 7201), Tuple.Create("\"", 7247)
, Tuple.Create(Tuple.Create("", 7208), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "AutomaticReport")
, 7208), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                                Write(_("Automatic report"));

WriteLiteral("</span></a>\r\n                  </li>\r\n");

        
#line 121 "..\..\Views\Shared\_SideBar.cshtml"
                }

WriteLiteral("                ");

        
#line 123 "..\..\Views\Shared\_SideBar.cshtml"
                if (UserPrincipalHelper.IsInRole(User, WebInterface.Admin))
                { 

WriteLiteral("                  <li");

WriteAttribute("class", Tuple.Create(" class=\"", 7556), Tuple.Create("\"", 7625)
, Tuple.Create(Tuple.Create("", 7564), Tuple.Create("kt-menu__item", 7564), true)
, Tuple.Create(Tuple.Create(" ", 7577), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "PriceList")
, 7578), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 7672), Tuple.Create("\"", 7712)
, Tuple.Create(Tuple.Create("", 7679), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "PriceList")
, 7679), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                          Write(_("Pricelists"));

WriteLiteral("</span></a>\r\n                  </li>\r\n");

WriteLiteral("                  <li");

WriteAttribute("class", Tuple.Create(" class=\"", 7920), Tuple.Create("\"", 7987)
, Tuple.Create(Tuple.Create("", 7928), Tuple.Create("kt-menu__item", 7928), true)
, Tuple.Create(Tuple.Create(" ", 7941), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Project")
, 7942), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 8034), Tuple.Create("\"", 8072)
, Tuple.Create(Tuple.Create("", 8041), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Project")
, 8041), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                        Write(_("Projects"));

WriteLiteral("</span></a>\r\n                  </li>\r\n");

        
#line 133 "..\..\Views\Shared\_SideBar.cshtml"
                }

#line default
#line hidden

WriteLiteral("              </ul>\r\n            </div>\r\n          </li>\r\n");

        
#line 138 "..\..\Views\Shared\_SideBar.cshtml"
        }

#line default
#line hidden

WriteLiteral("        ");

        
#line 139 "..\..\Views\Shared\_SideBar.cshtml"
         if (UserPrincipalHelper.IsInRole(User, WebInterface.Admin, WebInterface.LocalAdmin))
        {

#line default
#line hidden

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 8443), Tuple.Create("\"", 8602)
, Tuple.Create(Tuple.Create("", 8451), Tuple.Create("kt-menu__item", 8451), true)
, Tuple.Create(Tuple.Create(" ", 8464), Tuple.Create("kt-menu__item--submenu", 8465), true)
, Tuple.Create(Tuple.Create(" ", 8487), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetMenuItemClass(Html
, new[] { "Device", "DeviceMonitoring", "DeviceMonitorNotification", "SnmpConfig", "JbaOnbox", "Tag" })
, 8488), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" kt-menu-submenu-toggle=\"hover\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"kt-menu__link kt-menu__toggle\"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon la la-print\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                       Write(_("Device"));

WriteLiteral("</span><i");

WriteLiteral(" class=\"kt-menu__ver-arrow la la-angle-right\"");

WriteLiteral("></i>\r\n            </a>\r\n            <div");

WriteLiteral(" class=\"kt-menu__submenu \"");

WriteLiteral(">\r\n              <span");

WriteLiteral(" class=\"kt-menu__arrow\"");

WriteLiteral("></span>\r\n              <ul");

WriteLiteral(" class=\"kt-menu__subnav\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"kt-menu__item  kt-menu__item--parent\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral("></span></span></li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 9245), Tuple.Create("\"", 9311)
, Tuple.Create(Tuple.Create("", 9253), Tuple.Create("kt-menu__item", 9253), true)
, Tuple.Create(Tuple.Create(" ", 9266), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Device")
, 9267), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 9356), Tuple.Create("\"", 9393)
, Tuple.Create(Tuple.Create("", 9363), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Device")
, 9363), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                Write(_("Devices"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 9594), Tuple.Create("\"", 9657)
, Tuple.Create(Tuple.Create("", 9602), Tuple.Create("kt-menu__item", 9602), true)
, Tuple.Create(Tuple.Create(" ", 9615), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Tag")
, 9616), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 9702), Tuple.Create("\"", 9736)
, Tuple.Create(Tuple.Create("", 9709), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Tag")
, 9709), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                              Write(_("Tags"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 9934), Tuple.Create("\"", 10004)
, Tuple.Create(Tuple.Create("", 9942), Tuple.Create("kt-menu__item", 9942), true)
, Tuple.Create(Tuple.Create(" ", 9955), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "SnmpConfig")
, 9956), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 10049), Tuple.Create("\"", 10090)
, Tuple.Create(Tuple.Create("", 10056), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "SnmpConfig")
, 10056), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                            Write(_("SNMP Configurations"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 10303), Tuple.Create("\"", 10371)
, Tuple.Create(Tuple.Create("", 10311), Tuple.Create("kt-menu__item", 10311), true)
, Tuple.Create(Tuple.Create(" ", 10324), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "JbaOnbox")
, 10325), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 10416), Tuple.Create("\"", 10455)
, Tuple.Create(Tuple.Create("", 10423), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "JbaOnbox")
, 10423), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                         Write(_("JBA OnBox"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 10658), Tuple.Create("\"", 10734)
, Tuple.Create(Tuple.Create("", 10666), Tuple.Create("kt-menu__item", 10666), true)
, Tuple.Create(Tuple.Create(" ", 10679), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "DeviceMonitoring")
, 10680), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 10779), Tuple.Create("\"", 10826)
, Tuple.Create(Tuple.Create("", 10786), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "DeviceMonitoring")
, 10786), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                            Write(_("Device monitor"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 11034), Tuple.Create("\"", 11119)
, Tuple.Create(Tuple.Create("", 11042), Tuple.Create("kt-menu__item", 11042), true)
, Tuple.Create(Tuple.Create(" ", 11055), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "DeviceMonitorNotification")
, 11056), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 11164), Tuple.Create("\"", 11220)
, Tuple.Create(Tuple.Create("", 11171), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "DeviceMonitorNotification")
, 11171), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                                       Write(_("Notifications"));

WriteLiteral("</span></a>\r\n                </li>\r\n              </ul>\r\n            </div>\r\n     " +
"     </li>\r\n");

        
#line 164 "..\..\Views\Shared\_SideBar.cshtml"
        }

#line default
#line hidden

WriteLiteral("        ");

        
#line 166 "..\..\Views\Shared\_SideBar.cshtml"
        if (UserPrincipalHelper.IsInRole(User, WebInterface.Admin))
        {
            if (ZenmeBex.Web.Helpers.StaticHolder.License.AllowPrint)
            {

#line default
#line hidden

WriteLiteral("            <li");

WriteAttribute("class", Tuple.Create(" class=\"", 11613), Tuple.Create("\"", 11691)
, Tuple.Create(Tuple.Create("", 11621), Tuple.Create("kt-menu__item", 11621), true)
, Tuple.Create(Tuple.Create(" ", 11634), Tuple.Create("kt-menu__item--submenu", 11635), true)
, Tuple.Create(Tuple.Create(" ", 11657), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetMenuItemClass(Html, new[] { "Storage" })
, 11658), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" kt-menu-submenu-toggle=\"hover\"");

WriteLiteral(">\r\n              <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"kt-menu__link kt-menu__toggle\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"kt-menu__link-icon la la-print\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                         Write(_("Print"));

WriteLiteral("</span><i");

WriteLiteral(" class=\"kt-menu__ver-arrow la la-angle-right\"");

WriteLiteral("></i>\r\n              </a>\r\n              <div");

WriteLiteral(" class=\"kt-menu__submenu \"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"kt-menu__arrow\"");

WriteLiteral("></span>\r\n                <ul");

WriteLiteral(" class=\"kt-menu__subnav\"");

WriteLiteral(">\r\n                  <li");

WriteLiteral(" class=\"kt-menu__item  kt-menu__item--parent\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral("></span></span></li>\r\n                  <li");

WriteAttribute("class", Tuple.Create(" class=\"", 12349), Tuple.Create("\"", 12416)
, Tuple.Create(Tuple.Create("", 12357), Tuple.Create("kt-menu__item", 12357), true)
, Tuple.Create(Tuple.Create(" ", 12370), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Storage")
, 12371), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 12463), Tuple.Create("\"", 12501)
, Tuple.Create(Tuple.Create("", 12470), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Storage")
, 12470), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                   Write(_("Print connectors"));

WriteLiteral("</span></a>\r\n                  </li>\r\n                </ul>\r\n              </div>\r\n   " +
"         </li>\r\n");

        
#line 196 "..\..\Views\Shared\_SideBar.cshtml"
            }

#line default
#line hidden

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 12784), Tuple.Create("\"", 12933)
, Tuple.Create(Tuple.Create("", 12792), Tuple.Create("kt-menu__item", 12792), true)
, Tuple.Create(Tuple.Create(" ", 12805), Tuple.Create("kt-menu__item--submenu", 12806), true)
, Tuple.Create(Tuple.Create(" ", 12828), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetMenuItemClass(Html
, new[] { "ScanFlow", "ScanParameter", "Destination", "HotFolder", "MobileOcr", "ZonalOcr" })
, 12829), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" kt-menu-submenu-toggle=\"hover\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"kt-menu__link kt-menu__toggle\"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon fa fa-hdd\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                       Write(_("Scan"));

WriteLiteral("</span><i");

WriteLiteral(" class=\"kt-menu__ver-arrow la la-angle-right\"");

WriteLiteral("></i>\r\n            </a>\r\n            <div");

WriteLiteral(" class=\"kt-menu__submenu \"");

WriteLiteral(">\r\n              <span");

WriteLiteral(" class=\"kt-menu__arrow\"");

WriteLiteral("></span>\r\n              <ul");

WriteLiteral(" class=\"kt-menu__subnav\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"kt-menu__item  kt-menu__item--parent\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral("></span></span></li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 13572), Tuple.Create("\"", 13640)
, Tuple.Create(Tuple.Create("", 13580), Tuple.Create("kt-menu__item", 13580), true)
, Tuple.Create(Tuple.Create(" ", 13593), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "ScanFlow")
, 13594), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 13685), Tuple.Create("\"", 13724)
, Tuple.Create(Tuple.Create("", 13692), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "ScanFlow")
, 13692), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                Write(_("Workflow list"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 13931), Tuple.Create("\"", 14002)
, Tuple.Create(Tuple.Create("", 13939), Tuple.Create("kt-menu__item", 13939), true)
, Tuple.Create(Tuple.Create(" ", 13952), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Destination")
, 13953), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 14047), Tuple.Create("\"", 14089)
, Tuple.Create(Tuple.Create("", 14054), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Destination")
, 14054), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                   Write(_("Scan destinations"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 14300), Tuple.Create("\"", 14373)
, Tuple.Create(Tuple.Create("", 14308), Tuple.Create("kt-menu__item", 14308), true)
, Tuple.Create(Tuple.Create(" ", 14321), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "ScanParameter")
, 14322), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 14418), Tuple.Create("\"", 14462)
, Tuple.Create(Tuple.Create("", 14425), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "ScanParameter")
, 14425), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                 Write(_("Scan parameters"));

WriteLiteral("</span></a>\r\n                </li>\r\n              </ul>\r\n            </div>\r\n          <" +
"/li>\r\n");

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 14723), Tuple.Create("\"", 14786)
, Tuple.Create(Tuple.Create("", 14731), Tuple.Create("kt-menu__item", 14731), true)
, Tuple.Create(Tuple.Create(" ", 14744), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Rule")
, 14745), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 14825), Tuple.Create("\"", 14860)
, Tuple.Create(Tuple.Create("", 14832), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Rule")
, 14832), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon fa fa-road\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                            Write(_("Rules"));

WriteLiteral("</span>\r\n            </a>\r\n          </li>\r\n");

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 15047), Tuple.Create("\"", 15171)
, Tuple.Create(Tuple.Create("", 15055), Tuple.Create("kt-menu__item", 15055), true)
, Tuple.Create(Tuple.Create(" ", 15068), Tuple.Create("kt-menu__item--submenu", 15069), true)
, Tuple.Create(Tuple.Create(" ", 15091), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetMenuItemClass(Html
, new[] { "User", "Department", "Group", "UserMassAction", "Gdpr" })
, 15092), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" kt-menu-submenu-toggle=\"hover\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"kt-menu__link kt-menu__toggle\"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon fa fa-users\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                       Write(_("Users"));

WriteLiteral("</span><i");

WriteLiteral(" class=\"kt-menu__ver-arrow la la-angle-right\"");

WriteLiteral("></i>\r\n            </a>\r\n            <div");

WriteLiteral(" class=\"kt-menu__submenu \"");

WriteLiteral(">\r\n              <span");

WriteLiteral(" class=\"kt-menu__arrow\"");

WriteLiteral("></span>\r\n              <ul");

WriteLiteral(" class=\"kt-menu__subnav\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"kt-menu__item  kt-menu__item--parent\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral("></span></span></li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 15813), Tuple.Create("\"", 15877)
, Tuple.Create(Tuple.Create("", 15821), Tuple.Create("kt-menu__item", 15821), true)
, Tuple.Create(Tuple.Create(" ", 15834), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "User")
, 15835), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 15922), Tuple.Create("\"", 15957)
, Tuple.Create(Tuple.Create("", 15929), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "User")
, 15929), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                              Write(_("User list"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 16160), Tuple.Create("\"", 16230)
, Tuple.Create(Tuple.Create("", 16168), Tuple.Create("kt-menu__item", 16168), true)
, Tuple.Create(Tuple.Create(" ", 16181), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Department")
, 16182), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 16275), Tuple.Create("\"", 16316)
, Tuple.Create(Tuple.Create("", 16282), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Department")
, 16282), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                    Write(_("Department list"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 16525), Tuple.Create("\"", 16590)
, Tuple.Create(Tuple.Create("", 16533), Tuple.Create("kt-menu__item", 16533), true)
, Tuple.Create(Tuple.Create(" ", 16546), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Group")
, 16547), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 16635), Tuple.Create("\"", 16671)
, Tuple.Create(Tuple.Create("", 16642), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Group")
, 16642), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                Write(_("Group list"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 16875), Tuple.Create("\"", 16940)
, Tuple.Create(Tuple.Create("", 16883), Tuple.Create("kt-menu__item", 16883), true)
, Tuple.Create(Tuple.Create(" ", 16896), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Import", "User")
, 16897), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 16985), Tuple.Create("\"", 17021)
, Tuple.Create(Tuple.Create("", 16992), Tuple.Create<System.Object, System.Int32>(Url.Action("Import", "User")
, 16992), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                               Write(_("User import"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 17226), Tuple.Create("\"", 17300)
, Tuple.Create(Tuple.Create("", 17234), Tuple.Create("kt-menu__item", 17234), true)
, Tuple.Create(Tuple.Create(" ", 17247), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "UserMassAction")
, 17248), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 17345), Tuple.Create("\"", 17390)
, Tuple.Create(Tuple.Create("", 17352), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "UserMassAction")
, 17352), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                  Write(_("Mass operations"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 17599), Tuple.Create("\"", 17668)
, Tuple.Create(Tuple.Create("", 17607), Tuple.Create("kt-menu__item", 17607), true)
, Tuple.Create(Tuple.Create(" ", 17620), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "AutoImport", "User")
, 17621), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 17713), Tuple.Create("\"", 17753)
, Tuple.Create(Tuple.Create("", 17720), Tuple.Create<System.Object, System.Int32>(Url.Action("AutoImport", "User")
, 17720), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                     Write(_("Automatic synchronization"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 17972), Tuple.Create("\"", 18036)
, Tuple.Create(Tuple.Create("", 17980), Tuple.Create("kt-menu__item", 17980), true)
, Tuple.Create(Tuple.Create(" ", 17993), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Gdpr")
, 17994), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 18081), Tuple.Create("\"", 18116)
, Tuple.Create(Tuple.Create("", 18088), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Gdpr")
, 18088), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                 Write(_("GDPR"));

WriteLiteral("</span></a>\r\n                </li>\r\n              </ul>\r\n            </div>\r\n     " +
"     </li>\r\n");

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 18366), Tuple.Create("\"", 18431)
, Tuple.Create(Tuple.Create("", 18374), Tuple.Create("kt-menu__item", 18374), true)
, Tuple.Create(Tuple.Create(" ", 18387), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Config")
, 18388), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 18470), Tuple.Create("\"", 18507)
, Tuple.Create(Tuple.Create("", 18477), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Config")
, 18477), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon fa fa-cogs\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                Write(_("Configuration"));

WriteLiteral("</span>\r\n            </a>\r\n          </li>\r\n");

WriteLiteral("          <li");

WriteAttribute("class", Tuple.Create(" class=\"", 18702), Tuple.Create("\"", 18804)
, Tuple.Create(Tuple.Create("", 18710), Tuple.Create("kt-menu__item", 18710), true)
, Tuple.Create(Tuple.Create(" ", 18723), Tuple.Create("kt-menu__item--submenu", 18724), true)
, Tuple.Create(Tuple.Create(" ", 18746), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetMenuItemClass(Html
, new[] { "Diagnostic", "EventLog", "Nodes" })
, 18747), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" kt-menu-submenu-toggle=\"hover\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"kt-menu__link kt-menu__toggle\"");

WriteLiteral(">\r\n              <i");

WriteLiteral(" class=\"kt-menu__link-icon fa fa-tachometer-alt\"");

WriteLiteral("></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                       Write(_("Diagnostic"));

WriteLiteral("</span><i");

WriteLiteral(" class=\"kt-menu__ver-arrow la la-angle-right\"");

WriteLiteral("></i>\r\n            </a>\r\n            <div");

WriteLiteral(" class=\"kt-menu__submenu \"");

WriteLiteral(">\r\n              <span");

WriteLiteral(" class=\"kt-menu__arrow\"");

WriteLiteral("></span>\r\n              <ul");

WriteLiteral(" class=\"kt-menu__subnav\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"kt-menu__item  kt-menu__item--parent\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link\"");

WriteLiteral("><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral("></span></span></li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 19460), Tuple.Create("\"", 19536)
, Tuple.Create(Tuple.Create("", 19468), Tuple.Create("kt-menu__item", 19468), true)
, Tuple.Create(Tuple.Create(" ", 19481), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "ActiveUsers", "Diagnostic")
, 19482), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 19581), Tuple.Create("\"", 19628)
, Tuple.Create(Tuple.Create("", 19588), Tuple.Create<System.Object, System.Int32>(Url.Action("ActiveUsers", "Diagnostic")
, 19588), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                  Write(_("Active users"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 19834), Tuple.Create("\"", 19904)
, Tuple.Create(Tuple.Create("", 19842), Tuple.Create("kt-menu__item", 19842), true)
, Tuple.Create(Tuple.Create(" ", 19855), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Diagnostic")
, 19856), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 19949), Tuple.Create("\"", 19990)
, Tuple.Create(Tuple.Create("", 19956), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Diagnostic")
, 19956), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                  Write(_("Log center"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <!--\r\n                <li class=" +
"\"kt-menu__item ");

            Write(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "ShowLog", "Diagnostic"));

WriteLiteral("\" aria-haspopup=\"true\">\r\n                  <a href=\"");

            Write(Url.Action("ShowLog", "Diagnostic", new { type = LogType.Web }));

WriteLiteral("\" class=\"kt-menu__link \"><i class=\"kt-menu__link-bullet kt-menu__link-bullet--dot" +
"\"><span></span></i><span class=\"kt-menu__link-text\">");

            Write(_("Web log"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li class=\"kt-menu__item ");

            Write(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "ShowLog", "Diagnostic"));

WriteLiteral("\" aria-haspopup=\"true\">\r\n                  <a href=\"");

            Write(Url.Action("ShowLog", "Diagnostic", new { type = LogType.Service }));

WriteLiteral("\" class=\"kt-menu__link \"><i class=\"kt-menu__link-bullet kt-menu__link-bullet--dot" +
"\"><span></span></i><span class=\"kt-menu__link-text\">");

            Write(_("Service log"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li class=\"kt-menu__item ");

            Write(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "DownloadLog", "Diagnostic"));

WriteLiteral("\" aria-haspopup=\"true\">\r\n                  <a href=\"");

            Write(Url.Action("DownloadLog", "Diagnostic", new { logType = LogType.Service }));

WriteLiteral("\" class=\"kt-menu__link \"><i class=\"kt-menu__link-bullet kt-menu__link-bullet--dot" +
"\"><span></span></i><span class=\"kt-menu__link-text\">");

            Write(_("Download logs"));

WriteLiteral("</span></a>\r\n                </li>-->\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 21412), Tuple.Create("\"", 21480)
, Tuple.Create(Tuple.Create("", 21420), Tuple.Create("kt-menu__item", 21420), true)
, Tuple.Create(Tuple.Create(" ", 21433), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "EventLog")
, 21434), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 21525), Tuple.Create("\"", 21564)
, Tuple.Create(Tuple.Create("", 21532), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "EventLog")
, 21532), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                                   Write(_("Unauthorized accesses"));

WriteLiteral("</span></a>\r\n                </li>\r\n                <li");

WriteAttribute("class", Tuple.Create(" class=\"", 21779), Tuple.Create("\"", 21844)
, Tuple.Create(Tuple.Create("", 21787), Tuple.Create("kt-menu__item", 21787), true)
, Tuple.Create(Tuple.Create(" ", 21800), Tuple.Create<System.Object, System.Int32>(ZenmeBex.Web.Helpers.HtmlHelpers.SetSubMenuItemClass(Html, "Index", "Nodes")
, 21801), false)
);

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(">\r\n                  <a");

WriteAttribute("href", Tuple.Create(" href=\"", 21889), Tuple.Create("\"", 21925)
, Tuple.Create(Tuple.Create("", 21896), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Nodes")
, 21896), false)
);

WriteLiteral(" class=\"kt-menu__link \"");

WriteLiteral("><i");

WriteLiteral(" class=\"kt-menu__link-bullet kt-menu__link-bullet--dot\"");

WriteLiteral("><span></span></i><span");

WriteLiteral(" class=\"kt-menu__link-text\"");

WriteLiteral(">");

                                                                                               Write(_("Nodes list"));

WriteLiteral("</span></a>\r\n                </li>\r\n              </ul>\r\n            </div>\r\n     " +
"     </li>\r\n");

        
#line 295 "..\..\Views\Shared\_SideBar.cshtml"
        }

#line default
#line hidden

WriteLiteral("\r\n      </ul>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"powered-by\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" class=\"mrr-10\"");

WriteLiteral(">Powered by</span>\r\n      <img");

WriteLiteral(" alt=\"Logo\"");

WriteLiteral(" id=\"main-logo\"");

WriteAttribute("src", Tuple.Create(" src=\"", 22318), Tuple.Create("\"", 22347)
, Tuple.Create(Tuple.Create("", 22324), Tuple.Create<System.Object, System.Int32>(Href("~/Content/zenmebex.png")
, 22324), false)
);

WriteLiteral(" />\r\n      <img");

WriteLiteral(" alt=\"Logo\"");

WriteLiteral(" id=\"icon-logo\"");

WriteAttribute("src", Tuple.Create(" src=\"", 22389), Tuple.Create("\"", 22422)
, Tuple.Create(Tuple.Create("", 22395), Tuple.Create<System.Object, System.Int32>(Href("~/Content/zenmebexicon.png")
, 22395), false)
);

WriteLiteral(" />\r\n    </div>\r\n  </div>\r\n  <!-- END: Aside Menu -->\r\n\r\n</div>\r\n<!-- EN" +
"D: Left Aside -->\r\n");

        }
    }
}
#pragma warning restore 1591
