namespace ASP {
    #line 1 "..\..\Views\Shared\_LayoutM.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\_LayoutM.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\_LayoutM.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    
    #line 4 "..\..\Views\Shared\_LayoutM.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Ajax;
    
    #line 5 "..\..\Views\Shared\_LayoutM.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    using System.Web.Routing;
    
    #line 6 "..\..\Views\Shared\_LayoutM.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    using System.Web.UI;
    
    #line 7 "..\..\Views\Shared\_LayoutM.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_LayoutM.cshtml")]
    public class _Views_Shared__LayoutM_cshtml : i18n.I18NWebViewPage<dynamic> {
        public _Views_Shared__LayoutM_cshtml() {
        }
        public override void Execute() {
WriteLiteral("<!DOCTYPE html>\r\n<html");

WriteLiteral(" lang=\"en\"");

WriteLiteral(">\r\n<head>\r\n  <meta");

WriteLiteral(" charset=\"utf-8\"");

WriteLiteral(">\r\n  <meta");

WriteLiteral(" http-equiv=\"X-UA-Compatible\"");

WriteLiteral(" content=\"IE=edge\"");

WriteLiteral(">\r\n  <meta");

WriteLiteral(" http-equiv=\"refresh\"");

WriteLiteral(" content=\"1205; url=/Authentication\"");

WriteLiteral(" />\r\n  <!-- Title: -->\r\n  <title>");

           Write(ViewBag.Title);

WriteLiteral(" | ZenmeBex Control Panel</title>\r\n\r\n  <meta");

WriteLiteral(" name=\"viewport\"");

WriteLiteral(" content=\"width=device-width, initial-scale=1.0\"");

WriteLiteral(">\r\n  <meta");

WriteLiteral(" name=\"description\"");

WriteLiteral(" content=\"ZenmeBex Control Panel\"");

WriteLiteral(">\r\n  <meta");

WriteLiteral(" name=\"author\"");

WriteLiteral(" content=\"ZenmeBex s.r.o.\"");

WriteLiteral(">\r\n\r\n  <!-- Bootstrap Styles with FontAwesome baked in -->\r\n  ");

WriteLiteral("\r\n  <!-- /Bootstrap Styles -->\r\n  ");

WriteLiteral("\r\n  <!-- Libs Styles -->\r\n  <!-- jQuery Page Slide Plugin -->\r\n  ");

WriteLiteral("\r\n  <!-- jQuery Table Sorter Plugin -->\r\n  ");

WriteLiteral("\r\n  <!-- /Libs Styles -->\r\n  ");

WriteLiteral("\r\n  <!-- Core Theme Styles -->\r\n  ");

WriteLiteral("\r\n\r\n  <!--[if lt IE 9]>\r\n    <script src=\"");

           Write(Url.Content("~/Scripts/libs/fixes/html5.js"));

WriteLiteral("\"></script>\r\n  <![endif]-->\r\n\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 2005), Tuple.Create("\"", 2069)
            
            #line 57 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 2012), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery-ui-1.10.3.custom.min.css")
, 2012), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(">\r\n\r\n  <!-- Metronic start -->\r\n  <!--begin::Web font -->\r\n  ");

WriteLiteral("\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 2472), Tuple.Create("\"", 2529)
            
            #line 64 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 2479), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/fonts/fonts.css")
, 2479), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <!--end::Web font -->\r\n  <!--begin:: Global Mandatory Vendors -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 2644), Tuple.Create("\"", 2737)
            
            #line 67 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 2651), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/perfect-scrollbar/css/perfect-scrollbar.css")
, 2651), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <!--end:: Global Mandatory Vendors -->\r\n  <!--begin:: Global Optional Vendors -->\r\n  ");

WriteLiteral("\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3010), Tuple.Create("\"", 3119)
            
            #line 72 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3017), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-datepicker/dist/css/bootstrap-datepicker3.min.css")
, 3017), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3173), Tuple.Create("\"", 3285)
            
            #line 73 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3180), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-datetime-picker/css/bootstrap-datetimepicker.min.css")
, 3180), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3339), Tuple.Create("\"", 3442)
            
            #line 74 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3346), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-timepicker/css/bootstrap-timepicker.min.css")
, 3346), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3496), Tuple.Create("\"", 3591)
            
            #line 75 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3503), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-daterangepicker/daterangepicker.css")
, 3503), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3645), Tuple.Create("\"", 3750)
            
            #line 76 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3652), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-touchspin/dist/jquery.bootstrap-touchspin.css")
, 3652), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3804), Tuple.Create("\"", 3911)
            
            #line 77 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3811), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-switch/dist/css/bootstrap3/bootstrap-switch.css")
, 3811), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 3965), Tuple.Create("\"", 4061)
            
            #line 78 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 3972), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-select/dist/css/bootstrap-select.css")
, 3972), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 5001), Tuple.Create("\"", 5077)
            
            #line 84 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 5008), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/dropzone/dist/dropzone.css")
, 5008), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  ");

WriteLiteral("\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 5269), Tuple.Create("\"", 5368)
            
            #line 87 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 5276), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-markdown/css/bootstrap-markdown.min.css")
, 5276), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 5422), Tuple.Create("\"", 5495)
            
            #line 88 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 5429), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/animate.css/animate.css")
, 5429), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  ");

WriteLiteral("\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 5952), Tuple.Create("\"", 6032)
            
            #line 92 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 5959), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/chartist/dist/chartist.min.css")
, 5959), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 6086), Tuple.Create("\"", 6172)
            
            #line 93 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 6093), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/sweetalert2/dist/sweetalert2.min.css")
, 6093), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 6357), Tuple.Create("\"", 6448)
            
            #line 95 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 6364), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/line-awesome/css/line-awesome.css")
, 6364), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 6502), Tuple.Create("\"", 6585)
            
            #line 96 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 6509), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/flaticon/css/flaticon.css")
, 6509), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 6639), Tuple.Create("\"", 6719)
            
            #line 97 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 6646), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/flaticon2/flaticon.css")
, 6646), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 6773), Tuple.Create("\"", 6854)
            
            #line 98 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 6780), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/metronic/css/styles.css")
, 6780), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 6908), Tuple.Create("\"", 6994)
            
            #line 99 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 6915), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/fontawesome5/css/all.min.css")
, 6915), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" /><!-- -->\r\n  <!--end:: Global Optional Vendors -->\r\n  <!--begin::Global Theme Styles -->\r\n  ");

WriteLiteral("\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7253), Tuple.Create("\"", 7316)
            
            #line 103 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 7260), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/style.bundle.css")
, 7260), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7362), Tuple.Create("\"", 7436)
            
            #line 104 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 7369), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/skins/header/base/light.css")
, 7369), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7482), Tuple.Create("\"", 7556)
            
            #line 105 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 7489), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/skins/header/menu/light.css")
, 7489), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7602), Tuple.Create("\"", 7669)
            
            #line 106 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 7609), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/skins/brand/dark.css")
, 7609), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7715), Tuple.Create("\"", 7782)
            
            #line 107 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 7722), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/skins/aside/dark.css")
, 7722), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <!--end::Global Theme Styles -->\r\n  <!--begin::Page Vendors Styles -->\r\n  ");

WriteLiteral("\r\n  <!--end::Page Vendors Styles -->\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 8089), Tuple.Create("\"", 8162)
            
            #line 112 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 8096), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/skins/login-v1.default.css")
, 8096), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n  <link");

WriteAttribute("href", Tuple.Create(" href=\"", 8208), Tuple.Create("\"", 8271)
            
            #line 113 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 8215), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/custom-style.css")
, 8215), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n\r\n  <link");

WriteLiteral(" rel=\"shortcut icon\"");

WriteAttribute("href", Tuple.Create(" href=\"", 8339), Tuple.Create("\"", 8375)
            
            #line 115 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 8346), Tuple.Create<System.Object, System.Int32>(Url.Content("~/favicon.ico")
, 8346), false)
);

WriteLiteral(">\r\n</head>\r\n\r\n<body");

WriteLiteral(" class=\"kt-header--fixed kt-header-mobile--fixed kt-aside--enabled kt-aside--fixed kt-" +
"page--loading\"");

WriteLiteral(">\r\n\r\n\r\n");

            
            #line 122 "..\..\Views\Shared\_LayoutM.cshtml"
if (User.Identity.IsAuthenticated)
{

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" id=\"kt_header_mobile\"");

WriteLiteral(" class=\"kt-header-mobile  kt-header-mobile--fixed \"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-header-mobile__logo\"");

WriteLiteral(">\r\n        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 8684), Tuple.Create("\"", 8724)
            
            #line 125 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 8691), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "Dashboard")
, 8691), false)
);

WriteLiteral(">\r\n          <img");

WriteLiteral(" alt=\"Logo\"");

WriteLiteral(" style=\"max-height:40px;\"");

WriteLiteral(" id=\"main-logo\"");

WriteAttribute("src", Tuple.Create(" src=\"", 8793), Tuple.Create("\"", 8838)
            
            #line 126 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 8799), Tuple.Create<System.Object, System.Int32>(Href("~/Content/terminal/img/logo-inverse.png")
, 8799), false)
);

WriteLiteral(" />\r\n        </a>\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"kt-header-mobile__toolbar\"");

WriteLiteral(">\r\n        <button");

WriteLiteral(" class=\"kt-header-mobile__toggler kt-header-mobile__toggler--left\"");

WriteLiteral(" id=\"kt_aside_mobile_toggler\"");

WriteLiteral("><span></span></button>\r\n        ");

WriteLiteral("\r\n        <button");

WriteLiteral(" class=\"kt-header-mobile__topbar-toggler\"");

WriteLiteral(" id=\"kt_header_mobile_topbar_toggler\"");

WriteLiteral("><i");

WriteLiteral(" class=\"flaticon-more\"");

WriteLiteral("></i></button>\r\n      </div>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"kt-grid kt-grid--hor kt-grid--root\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-grid__item kt-grid__item--fluid kt-grid kt-grid--ver kt-page\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 147 "..\..\Views\Shared\_LayoutM.cshtml"
   Write(Html.Partial("_SideBar"));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"kt-grid__item kt-grid__item--fluid kt-grid kt-grid--hor kt-wrapper\"");

WriteLiteral(" id=\"kt_wrapper\"");

WriteLiteral(">\r\n");

WriteLiteral("          ");

            
            #line 149 "..\..\Views\Shared\_LayoutM.cshtml"
     Write(Html.Partial("_Top"));

            
            #line default
            #line hidden
WriteLiteral("\r\n          <div");

WriteLiteral(" class=\"kt-grid__item kt-grid__item--fluid kt-grid kt-grid--hor\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 151 "..\..\Views\Shared\_LayoutM.cshtml"
       Write(RenderBody());

            
            #line default
            #line hidden
WriteLiteral("\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n");

            
            #line 155 "..\..\Views\Shared\_LayoutM.cshtml"
}
else
{
    
            
            #line default
            #line hidden
            
            #line 157 "..\..\Views\Shared\_LayoutM.cshtml"
Write(RenderBody());

            
            #line default
            #line hidden
            
            #line 157 "..\..\Views\Shared\_LayoutM.cshtml"
                  
}

            
            #line default
            #line hidden
WriteLiteral("\r\n  <div");

WriteLiteral(" id=\"kt_scrolltop\"");

WriteLiteral(" class=\"kt-scrolltop\"");

WriteLiteral(">\r\n    <i");

WriteLiteral(" class=\"fa fa-arrow-up\"");

WriteLiteral("></i>\r\n  </div>\r\n\r\n  <div");

WriteLiteral(" id=\"errorMessage\"");

WriteLiteral(" class=\"alert alert-error border\"");

WriteLiteral(" style=\"position:absolute; top:20px; width:600px; margin-left: -300px; left:50%; z-" +
"index: 9999; display:none;\"");

WriteLiteral("><i");

WriteLiteral(" class=icon-warning-sign");

WriteLiteral("></i> <span></span></div>\r\n  <div");

WriteLiteral(" id=\"infoMessage\"");

WriteLiteral(" class=\"alert alert-info border\"");

WriteLiteral(" style=\"position:absolute; top:20px; width:600px; margin-left: -300px; left:50%; z-i" +
"ndex: 9999; display:none;\"");

WriteLiteral("><i");

WriteLiteral(" class=icon-info-sign");

WriteLiteral("></i> <span></span></div>\r\n  ");

WriteLiteral("\r\n\r\n  ");

WriteLiteral("\r\n\r\n  <!-- Bootstrap Components -->\r\n  ");

WriteLiteral("\r\n  ");

WriteLiteral("\r\n\r\n\r\n\r\n  <!-- Metronic start -->\r\n  <!-- begin::Global Config(global config for global JS sciprts) -->\r\n  <script>\r\n    var KTAppOptions = {\r\n      \"colors\": {\r\n        \"state\": {\r\n          \"brand\": \"#c354ff\",\r\n          \"dark\": \"#282a3c\",\r\n          \"light\": \"#ffffff\",\r\n          \"primary\": \"#5867dd\",\r\n          \"success\": \"#34bfa3\",\r\n          \"info\": \"#36a3f7\",\r\n          \"warning\": \"#ffb822\",\r\n          \"danger\": \"#fd3995\"\r\n        },\r\n        \"base\": {\r\n          \"label\": [\"#c5cbe3\", \"#a1a8c3\", \"#3d4465\", \"#3e4466\"],\r\n          \"shape\": [\"#f0f3ff\", \"#d9dffa\", \"#afb4d4\", \"#646c9a\"]\r\n        }\r\n      }\r\n    };\r\n  </script>\r\n  <!-- end::Global Config -->\r\n  <!-- begin::Global Messages -->\r\n");

WriteLiteral("  ");

            
            #line 187 "..\..\Views\Shared\_LayoutM.cshtml"
   Write(Html.Partial("_Messages"));

            
            #line default
            #line hidden
WriteLiteral("\r\n  <!-- end::Global Messages -->\r\n  <!--begin:: Global Mandatory Vendors -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 12255), Tuple.Create("\"", 12325)
            
            #line 189 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 12261), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/jquery/dist/jquery.js")
, 12261), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 12378), Tuple.Create("\"", 12454)
            
            #line 190 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 12384), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/jquery-ui.bundle.js")
, 12384), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 12499), Tuple.Create("\"", 12576)
            
            #line 191 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 12505), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/popper.js/dist/umd/popper.js")
, 12505), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 12629), Tuple.Create("\"", 12712)
            
            #line 192 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 12635), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap/dist/js/bootstrap.min.js")
, 12635), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 12765), Tuple.Create("\"", 12840)
            
            #line 193 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 12771), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js-cookie/src/js.cookie.js")
, 12771), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 12893), Tuple.Create("\"", 12966)
            
            #line 194 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 12899), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/moment/min/moment.min.js")
, 12899), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13019), Tuple.Create("\"", 13102)
            
            #line 195 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 13025), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/tooltip.js/dist/umd/tooltip.min.js")
, 13025), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13155), Tuple.Create("\"", 13247)
            
            #line 196 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 13161), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/perfect-scrollbar/dist/perfect-scrollbar.js")
, 13161), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13300), Tuple.Create("\"", 13363)
            
            #line 197 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 13306), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/wnumb/wNumb.js")
, 13306), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <!--end:: Global Mandatory Vendors -->\r\n\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13460), Tuple.Create("\"", 13541)
            
            #line 200 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 13466), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/libs/jquery.tablesorter/jquery.tablesorter.min.js")
, 13466), false)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13563), Tuple.Create("\"", 13625)
            
            #line 201 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 13569), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.unobtrusive-ajax.min.js")
, 13569), false)
);

WriteLiteral("></script>\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13647), Tuple.Create("\"", 13698)
            
            #line 202 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 13653), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/global-functions.js")
, 13653), false)
);

WriteLiteral("></script>\r\n\r\n  <!--begin:: Global Optional Vendors -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 14175), Tuple.Create("\"", 14259)
            
            #line 206 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 14181), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/jquery-form/dist/jquery.form.min.js")
, 14181), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 14312), Tuple.Create("\"", 14387)
            
            #line 207 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 14318), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/block-ui/jquery.blockUI.js")
, 14318), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 14440), Tuple.Create("\"", 14545)
            
            #line 208 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 14446), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-datepicker/dist/js/bootstrap-datepicker.min.js")
, 14446), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 14598), Tuple.Create("\"", 14743)
            
            #line 209 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 14604), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-datepicker/dist/locales/bootstrap-datepicker." + Html.Raw(GetCurrentLanguage())?.ToString() + ".min.js")
, 14604), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 14796), Tuple.Create("\"", 14911)
            
            #line 210 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 14802), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/forms/bootstrap-datepicker.init.js")
, 14802), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 14964), Tuple.Create("\"", 15073)
            
            #line 211 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 14970), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-datetime-picker/js/bootstrap-datetimepicker.min.js")
, 14970), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 15126), Tuple.Create("\"", 15274)
            
            #line 212 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 15132), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-datetime-picker/js/locales/bootstrap-datetimepicker." + Html.Raw(GetCurrentLanguage())?.ToString() + ".js")
, 15132), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 15327), Tuple.Create("\"", 15427)
            
            #line 213 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 15333), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-timepicker/js/bootstrap-timepicker.min.js")
, 15333), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 15480), Tuple.Create("\"", 15595)
            
            #line 214 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 15486), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/forms/bootstrap-timepicker.init.js")
, 15486), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 15648), Tuple.Create("\"", 15741)
            
            #line 215 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 15654), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-daterangepicker/daterangepicker.js")
, 15654), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 15794), Tuple.Create("\"", 15914)
            
            #line 216 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 15800), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/forms/bootstrap-daterangepicker.init.js")
, 15800), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 15967), Tuple.Create("\"", 16070)
            
            #line 217 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 15973), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-touchspin/dist/jquery.bootstrap-touchspin.js")
, 15973), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 16123), Tuple.Create("\"", 16218)
            
            #line 218 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 16129), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-maxlength/src/bootstrap-maxlength.js")
, 16129), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 16271), Tuple.Create("\"", 16364)
            
            #line 219 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 16277), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-switch/dist/js/bootstrap-switch.js")
, 16277), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 16417), Tuple.Create("\"", 16528)
            
            #line 220 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 16423), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/forms/bootstrap-switch.init.js")
, 16423), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 16581), Tuple.Create("\"", 16704)
            
            #line 221 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 16587), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/bootstrap-multiselectsplitter/bootstrap-multiselectsplitter.min.js")
, 16587), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 16757), Tuple.Create("\"", 16850)
            
            #line 222 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 16763), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-select/dist/js/bootstrap-select.js")
, 16763), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 17040), Tuple.Create("\"", 17130)
            
            #line 224 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 17046), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/typeahead.js/dist/typeahead.bundle.min.js")
, 17046), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 17183), Tuple.Create("\"", 17261)
            
            #line 225 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 17189), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/handlebars/dist/handlebars.js")
, 17189), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 17314), Tuple.Create("\"", 17403)
            
            #line 226 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 17320), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/inputmask/jquery.inputmask.bundle.min.js")
, 17320), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 17615), Tuple.Create("\"", 17709)
            
            #line 228 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 17621), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/inputmask/inputmask.numeric.extensions.min.js")
, 17621), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 18202), Tuple.Create("\"", 18276)
            
            #line 232 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 18208), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/autosize/dist/autosize.js")
, 18208), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 18609), Tuple.Create("\"", 18683)
            
            #line 234 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 18615), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/dropzone/dist/dropzone.js")
, 18615), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19001), Tuple.Create("\"", 19093)
            
            #line 237 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19007), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-markdown/js/bootstrap-markdown.js")
, 19007), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19146), Tuple.Create("\"", 19259)
            
            #line 238 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19152), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/forms/bootstrap-markdown.init.js")
, 19152), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19312), Tuple.Create("\"", 19402)
            
            #line 239 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19318), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/jquery-validation/dist/jquery.validate.js")
, 19318), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19455), Tuple.Create("\"", 19548)
            
            #line 240 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19461), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/jquery-validation/dist/additional-methods.js")
, 19461), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19601), Tuple.Create("\"", 19713)
            
            #line 241 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19607), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/forms/jquery-validation.init.js")
, 19607), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19766), Tuple.Create("\"", 19855)
            
            #line 242 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19772), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/bootstrap-notify/bootstrap-notify.min.js")
, 19772), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 19908), Tuple.Create("\"", 20018)
            
            #line 243 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 19914), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/base/bootstrap-notify.init.js")
, 19914), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 20579), Tuple.Create("\"", 20653)
            
            #line 247 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 20585), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/chartist/dist/chartist.js")
, 20585), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 20706), Tuple.Create("\"", 20788)
            
            #line 248 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 20712), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/chart.js/dist/Chart.bundle.min.js")
, 20712), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 20841), Tuple.Create("\"", 20913)
            
            #line 249 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 20847), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/sticky-js/sticky.min.js")
, 20847), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 20966), Tuple.Create("\"", 21067)
            
            #line 250 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 20972), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/charts/chart.init.js")
, 20972), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 21120), Tuple.Create("\"", 21240)
            
            #line 251 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 21126), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/bootstrap-session-timeout/dist/bootstrap-session-timeout.min.js")
, 21126), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 21293), Tuple.Create("\"", 21384)
            
            #line 252 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 21299), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/vendors/jquery-idletimer/idle-timer.min.js")
, 21299), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("<!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 21711), Tuple.Create("\"", 21795)
            
            #line 255 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 21717), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/es6-promise-polyfill/promise.min.js")
, 21717), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 21848), Tuple.Create("\"", 21932)
            
            #line 256 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 21854), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/sweetalert2/dist/sweetalert2.min.js")
, 21854), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 21985), Tuple.Create("\"", 22090)
            
            #line 257 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 21991), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/js/framework/components/plugins/base/sweetalert2.init.js")
, 21991), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 22143), Tuple.Create("\"", 22216)
            
            #line 258 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 22149), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/vendors/sheetjs/xlsx.full.min.js")
, 22149), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  \r\n  <!--end:: Global Optional Vendors -->\r\n  <!--begin::Gl" +
"obal Theme Bundle -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 22352), Tuple.Create("\"", 22415)
            
            #line 262 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 22358), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/scripts.bundle.js")
, 22358), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <!--end::Global Theme Bundle -->\r\n  <!--begin::Page Vendors -->\r\n  " +
"");

WriteLiteral("<!-- -->\r\n  ");

WriteLiteral("\r\n  <!--end::Page Vendors -->\r\n  <!--begin::Page Scripts -->\r\n  ");

WriteLiteral("\r\n  <!--end::Page Scripts -->\r\n  <!--begin::Global App Bundle(used by all pages) -->\r\n  <script");

WriteAttribute("src", Tuple.Create(" src=\"", 23067), Tuple.Create("\"", 23126)
            
            #line 271 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 23073), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/metronic/base/app.bundle.js")
, 23073), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script><!-- -->\r\n  <!--end::Global App Bundle -->\r\n");

            
            #line 273 "..\..\Views\Shared\_LayoutM.cshtml"
if (!string.IsNullOrEmpty(ViewBag.Js))
{

            
            #line default
            #line hidden
WriteLiteral("    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 23263), Tuple.Create("\"", 23308)
            
            #line 274 "..\..\Views\Shared\_LayoutM.cshtml"
, Tuple.Create(Tuple.Create("", 23269), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/" + ViewBag.Js)
, 23269), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");

            
            #line 275 "..\..\Views\Shared\_LayoutM.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n</body>\r\n</html>\r\n");

        }
    }
}
#pragma warning restore 1591
