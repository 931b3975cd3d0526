#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Data.Entity;
    using System.Dynamic;
    using System.IO;
    using System.Net.Http;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using i18n;
    using Microsoft.CSharp.RuntimeBinder;
    using Newtonsoft.Json;
    using ZenmeBex.Contracts.Enums;
    using ZenmeBex.Dao;
    using ZenmeBex.Ipp;
    using ZenmeBex.Rules;
    using ZenmeBex.ScanBackend;
    using ZenmeBex.Storage;
    using ZenmeBex.Web;
    using ZenmeBex.Web.Helpers;
    using WebActivatorEx;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [PageVirtualPathAttribute("~/Views/Shared/_Top.cshtml")]
    public class _Views_Shared__Top_cshtml : i18n.I18NWebViewPage<object>
    {
        public _Views_Shared__Top_cshtml()
        {
        }
        public override void Execute()
        {

      
WriteLiteral("\r\n<!-- BEGIN: Header -->\r\n<div");

WriteLiteral(" id=\"kt_header\"");

WriteLiteral(" class=\"kt-header kt-grid__item  kt-header--fixed \"");

WriteLiteral(">\r\n  <button");

WriteLiteral(" class=\"kt-header-menu-wrapper-close\"");

WriteLiteral(" id=\"kt_header_menu_mobile_close_btn\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-close\"");

WriteLiteral("></i></button>\r\n  <div");

WriteLiteral(" class=\"kt-header-menu-wrapper\"");

WriteLiteral(" id=\"kt_header_menu_wrapper\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"kt_header_menu\"");

WriteLiteral(" class=\"kt-header-menu kt-header-menu-mobile  kt-header-menu--layout-default kt-su" +
"bheader fix-subheader\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-subheader__main\"");

WriteLiteral(">\r\n        <h3");

WriteLiteral(" class=\"kt-subheader__title\"");

WriteLiteral(">\r\n          <a");

WriteLiteral(" href=\"/\"");

WriteLiteral(" class=\"kt-subheader__breadcrumbs-home kt-margin-r-5\"");

WriteLiteral("><i");

WriteLiteral(" class=\"flaticon-home-1\"");

WriteLiteral("></i></a>\r\n          <i");

WriteLiteral(" class=\"la la-angle-right kt-margin-r-5\"");

WriteLiteral(@"></i>
          ");
 Write(ViewBag.Title);

WriteLiteral(@"
        </h3>
      </div>
    </div>
  </div>

  <div");

WriteLiteral(" class=\"kt-header__topbar\"");

WriteLiteral(">\r\n\r\n");

      
 if (System.Web.HttpContext.Current.Request.Url.Segments.Length > 1 && System.Web.HttpContext.Current.Request.Url.Segments[1].ToLower() == "dashboard") {

WriteLiteral("      <div");

WriteLiteral(" class=\"kt-header__topbar-item \"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"kt-header__topbar-wrapper\"");

WriteLiteral(">\r\n          <button");

WriteLiteral(" class=\"kt-header__topbar-icon btn btn-outline-success\"");

WriteLiteral(" id=\"addWidgetBtn\"");

WriteLiteral(" data-toggle=\"modal\"");

WriteLiteral(" data-target=\"#addWidgetModal\"");

WriteLiteral(" >\r\n            <svg");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" xmlns:xlink=\"http://www.w3.org/1999/xlink\"");

WriteLiteral(" width=\"24px\"");

WriteLiteral(" height=\"24px\"");

WriteLiteral(" viewBox=\"0 0 24 24\"");

WriteLiteral(" version=\"1.1\"");

WriteLiteral(" class=\"kt-svg-icon kt-svg-icon--success kt-svg-icon--md\"");

WriteLiteral(">\r\n              <g");

WriteLiteral(" stroke=\"none\"");

WriteLiteral(" stroke-width=\"1\"");

WriteLiteral(" fill=\"none\"");

WriteLiteral(" fill-rule=\"evenodd\"");

WriteLiteral(">\r\n                <polygon");

WriteLiteral(" id=\"Shape\"");

WriteLiteral(" points=\"0 0 24 0 24 24 0 24\"");

WriteLiteral("></polygon>\r\n                <path");

WriteLiteral(" d=\"M5.85714286,2 L13.7364114,2 C14.0910962,2 14.4343066,2.12568431 14.705110" +
"8,2.35473959 L19.4686994,6.3839416 C19.8056532,6.66894833 20,7.08787823 20,7.52" +
"920201 L20,20.0833333 C20,21.8738751 19.9795521,22 18.1428571,22 L5.8571428" +
"6,22 C4.02044787,22 4,21.8738751 4,20.0833333 L4,3.91666667 C4,2.12612489 4.020" +
"44787,2 5.85714286,2 Z\"");

WriteLiteral(" id=\"Combined-Shape\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" opacity=\"0.3\"");

WriteLiteral("></path>\r\n                <path");

WriteLiteral(" d=\"M11,14 L9,14 C8.44771525,14 8,13.5522847 8,13 C8,12.4477153 8.44771525,1" +
"2 9,12 L11,12 L11,10 C11,9.44771525 11.4477153,9 12,9 C12.5522847,9 13,9.44" +
"771525 13,10 L13,12 L15,12 C15.5522847,12 16,12.4477153 16,13 C16,13.5522847 1" +
"5.5522847,14 15,14 L13,14 L13,16 C13,16.5522847 12.5522847,17 12,17 C11.4477" +
"153,17 11,16.5522847 11,16 L11,14 Z\"");

WriteLiteral(" id=\"Combined-Shape\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral("></path>\r\n              </g>\r\n            </svg>\r\n");

WriteLiteral("            ");

      Write(_("Add widget"));
      

WriteLiteral("\r\n          </button>\r\n        </div>\r\n      </div>\r\n");

      }

WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"kt-header__topbar-item kt-header__topbar-item--search dropdown\"");

WriteLiteral(" id=\"kt_quick_search_toggle\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-header__topbar-wrapper\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" data-offset=\"10px,0px\"");

WriteLiteral(">\r\n        <span");

WriteLiteral(" class=\"kt-header__topbar-icon\"");

WriteLiteral(">\r\n          <svg");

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

WriteLiteral(">\r\n              <rect");

WriteLiteral(" id=\"bound\"");

WriteLiteral(" x=\"0\"");

WriteLiteral(" y=\"0\"");

WriteLiteral(" width=\"24\"");

WriteLiteral(" height=\"24\"");

WriteLiteral(" />\r\n              <path");

WriteLiteral(" d=\"M14.2928932,16.7071068 C13.9023689,16.3165825 13.9023689,15.6834175 14." +
"2928932,15.2928932 C14.6834175,14.9023689 15.3165825,14.9023689 15.7071068,15." +
"2928932 L19.7071068,19.2928932 C20.0976311,19.6834175 20.0976311,20.3165825 19" +
".7071068,20.7071068 C19.3165825,21.0976311 18.6834175,21.0976311 18.2928932,20" +
".7071068 L14.2928932,16.7071068 Z\"");

WriteLiteral(" id=\"Path-2\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" opacity=\"0.3\"");

WriteLiteral(" />\r\n              <path");

WriteLiteral(" d=\"M11,16 C13.7614237,16 16,13.7614237 16,11 C16,8.23857625 13.7614237,6 11," +
"6 C8.23857625,6 6,8.23857625 6,11 C6,13.7614237 8.23857625,16 11,16 Z M11,18 C" +
"7.13400675,18 4,14.8659932 4,11 C4,7.13400675 7.13400675,4 11,4 C14.8659932,4 1" +
"8,7.13400675 18,11 C18,14.8659932 14.8659932,18 11,18 Z\"");

WriteLiteral(" id=\"Path\"");

WriteLiteral(" fill=\"#000000\"");

WriteLiteral(" fill-rule=\"nonzero\"");

WriteLiteral(" />\r\n            </g>\r\n          </svg>\r\n        </span>\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-fit dropdown-menu-right dropdown-menu-anim " +
"dropdown-menu-lg\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"kt-quick-search kt-quick-search--inline\"");

WriteLiteral(" id=\"kt_quick_search_inline\"");

WriteLiteral(">\r\n          <form");

WriteLiteral(" method=\"get\"");

WriteLiteral(" class=\"kt-quick-search__form\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"input-group\"");

WriteLiteral(">\r\n              <div");

WriteLiteral(" class=\"input-group-prepend\"");

WriteLiteral("><span");

WriteLiteral(" class=\"input-group-text\"");

WriteLiteral("><i");

WriteLiteral(" class=\"flaticon2-search-1\"");

WriteLiteral("></i></span></div>\r\n              <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control kt-quick-search__input\"");

WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 4463), Tuple.Create("\"", 4492)
, Tuple.Create(Tuple.Create("", 4477), Tuple.Create<System.Object, System.Int32>(_("Search")
, 4477), false), Tuple.Create(Tuple.Create("", 4489), Tuple.Create("...", 4489), true));

WriteLiteral(">\r\n              <div");

WriteLiteral(" class=\"input-group-append\"");

WriteLiteral("><span");

WriteLiteral(" class=\"input-group-text\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-close kt-quick-search__close\"");

WriteLiteral("></i></span></div>\r\n            </div>\r\n          </form>\r\n          <div");

WriteLiteral(" class=\"kt-quick-search__wrapper kt-scroll\"");

WriteLiteral(" data-scroll=\"true\"");

WriteLiteral(" data-height=\"300\"");

WriteLiteral(" data-mobile-height=\"200\"");

WriteLiteral(">\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n");

      
 if (UserPrincipalHelper.IsInRole(User, WebInterface.Admin, WebInterface.User)) {

WriteLiteral("    <div");

WriteLiteral(" class=\"kt-header__topbar-item \"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-header__topbar-wrapper\"");

WriteLiteral(">\r\n        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5036), Tuple.Create("\"", 5150)
, Tuple.Create(Tuple.Create("", 5043), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/help/" + (String.IsNullOrEmpty(ViewBag.Help) ? "Introduction.html" : ViewBag.Help))
, 5043), false));

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" class=\"kt-header__topbar-icon\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5198), Tuple.Create("\"", 5216)
, Tuple.Create(Tuple.Create("", 5206), Tuple.Create<System.Object, System.Int32>(_("Help")
, 5206), false));

WriteLiteral(">\r\n          <span");

WriteLiteral(" class=\"kt-nav__link-icon\"");

WriteLiteral("><i");

WriteLiteral(" class=\"flaticon-lifebuoy kt-font-info\"");

WriteLiteral("></i></span>\r\n        </a>\r\n      </div>\r\n    </div>\r\n");

      }

WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"kt-header__topbar-item kt-header__topbar-item--langs\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-header__topbar-wrapper\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" data-offset=\"10px,0px\"");

WriteLiteral(">\r\n        <span");

WriteLiteral(" class=\"kt-header__topbar-icon\"");

WriteLiteral(">\r\n");

      
 if (System.IO.File.Exists(HttpContext.Current.Server.MapPath("~/Content/metronic/img/flags/" + GetCurrentLanguage() + ".svg"))) {

WriteLiteral("            <img");

WriteLiteral(" class=\"\"");

WriteAttribute("src", Tuple.Create(" src=\"", 5745), Tuple.Create("\"", 5840)
, Tuple.Create(Tuple.Create("", 5751), Tuple.Create<System.Object, System.Int32>(Url.Content(String.Format("~/Content/metronic/img/flags/{0}.svg", GetCurrentLanguage())), 5751), false)
);

WriteLiteral(">\r\n");

      } else {

WriteLiteral("            <img");

WriteLiteral(" class=\"\"");

WriteAttribute("src", Tuple.Create(" src=\"", 5911), Tuple.Create("\"", 5968)
, Tuple.Create(Tuple.Create("", 5917), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/img/flags/en.svg"), 5917), false)
);

WriteLiteral(">\r\n");

      }

WriteLiteral("        </span>\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-fit dropdown-menu-right dropdown-menu-anim d" +
"ropdown-menu-top-unround\"");

WriteLiteral(">\r\n        <ul");

WriteLiteral(" class=\"kt-nav kt-margin-t-10 kt-margin-b-10\"");

WriteLiteral(">\r\n");

      
 foreach (var lng in LanguageHelper.AvailableLanguages(Server.MapPath("~/locale")))
 {

WriteLiteral("            <li");

WriteLiteral(" class=\"kt-nav__item kt-nav__item--active\"");

WriteLiteral(">\r\n              <a");

WriteAttribute("href", Tuple.Create(" href=\"", 6378), Tuple.Create("\"", 6415)
, Tuple.Create(Tuple.Create("", 6385), Tuple.Create<System.Object, System.Int32>(LanguageHelper.LanguageAction(Url, lng.Code)
, 6385), false));

WriteLiteral(" class=\"kt-nav__link\"");

WriteLiteral(">\r\n");

        
          if (!String.IsNullOrEmpty(lng.Code))
          {

WriteLiteral("                  <span");

WriteLiteral(" class=\"kt-nav__link-icon\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 6569), Tuple.Create("\"", 6653)
, Tuple.Create(Tuple.Create("", 6575), Tuple.Create<System.Object, System.Int32>(Url.Content(String.Format("~/Content/metronic/img/flags/{0}.svg", lng.Code))
, 6575), false));

WriteLiteral(" alt=\"\"");

WriteLiteral(" /></span>\r\n");

        
          }
          else{

WriteLiteral("                  <span");

WriteLiteral(" class=\"kt-nav__link-icon\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 6787), Tuple.Create("\"", 6846)
, Tuple.Create(Tuple.Create("", 6793), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/img/flags/flag.svg")
, 6793), false));

WriteLiteral(" alt=\"\"");

WriteLiteral(" /></span>\r\n");

        
          }

WriteLiteral("                <span");

WriteLiteral(" class=\"kt-nav__link-text\"");

WriteLiteral(">");

                                    Write(lng.Name);

WriteLiteral("</span>\r\n              </a>\r\n            </li>\r\n");

      
 }

WriteLiteral("        </ul>\r\n      </div>\r\n    </div>\r\n\r\n\r\n    <div");

WriteLiteral(" class=\"kt-header__topbar-item kt-header__topbar-item--user\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-header__topbar-wrapper\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" data-offset=\"0px,0px\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"kt-header__topbar-user\"");

WriteLiteral(">\r\n          <img");

WriteLiteral(" class=\"kt-hidden\"");

WriteLiteral(" alt=\"Pic\"");

WriteLiteral(" src=\"\"");

WriteLiteral(" />\r\n          <span");

WriteLiteral(" class=\"kt-badge kt-badge--username kt-badge--unified-info kt-badge--lg kt-bad" +
"ge--rounded kt-badge--bold\"");

WriteLiteral(">");

                                                                                                                         Write(User.Identity.Name.Substring(0, 1));

WriteLiteral("</span>\r\n        </div>\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-fit dropdown-menu-right dropdown-menu-anim d" +
"ropdown-menu-top-unround dropdown-menu-xl\"");

WriteLiteral(">\r\n        <!--begin: Head -->\r\n        <div");

WriteLiteral(" class=\"kt-user-card kt-user-card--skin-dark kt-notification-item-padding-x\"");

WriteAttribute("style", Tuple.Create(" style=\"", 7759), Tuple.Create("\"", 7853)
, Tuple.Create(Tuple.Create("", 7767), Tuple.Create("background-image:", 7767), true), Tuple.Create(Tuple.Create(" ", 7784), Tuple.Create("url(", 7785), true)
, Tuple.Create(Tuple.Create("", 7789), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/img/misc/user_profile_bg.jpg")
, 7789), false), Tuple.Create(Tuple.Create("", 7852), Tuple.Create(")", 7852), true));

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"kt-user-card__avatar\"");

WriteLiteral(">\r\n            <img");

WriteLiteral(" class=\"kt-hidden\"");

WriteLiteral(" alt=\"Pic\"");

WriteLiteral(" src=\"\"");

WriteLiteral(" />\r\n            <span");

WriteLiteral(" class=\"kt-badge kt-badge--lg kt-badge--rounded kt-badge--bold kt-font-success\"");

WriteLiteral(">");

                                                                             Write(User.Identity.Name.Substring(0, 1));

WriteLiteral("</span>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"kt-user-card__name\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

             Write(User.Identity.Name);

WriteLiteral("\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"kt-user-card__badge\"");

WriteLiteral("></div>\r\n        </div>\r\n\r\n        <!--end: Head -->\r\n        <!--begin: Navigat" +
"ion -->\r\n        <div");

WriteLiteral(" class=\"kt-notification\"");

WriteLiteral(">\r\n          ");

WriteLiteral("\r\n          ");

WriteLiteral("\r\n          ");

WriteLiteral("\r\n          <div");

WriteLiteral(" class=\"kt-notification__custom\"");

WriteLiteral(">\r\n            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 10668), Tuple.Create("\"", 10714)
, Tuple.Create(Tuple.Create("", 10675), Tuple.Create<System.Object, System.Int32>(Url.Action("logout", "authentication")
, 10675), false));

WriteLiteral(" class=\"btn btn-label-brand btn-sm btn-bold\"");

WriteLiteral(">");

                                                     Write(_("Logout"));

WriteLiteral("</a>\r\n          </div>\r\n        </div>\r\n\r\n        <!--end: Navigation -->\r\n " +
"     </div>\r\n    </div>\r\n  </div>\r\n\r\n\r\n</div>\r\n<!-- END: Header -->\r\n");

        }
    }
}
#pragma warning restore 1591
