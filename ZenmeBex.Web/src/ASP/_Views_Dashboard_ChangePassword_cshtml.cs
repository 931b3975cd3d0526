namespace ASP {
    using System;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using ZenmeBex.Web.Helpers;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/ChangePassword.cshtml")]
    public class _Views_Dashboard_ChangePassword_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Models.ChangePasswordViewModel> {
        public _Views_Dashboard_ChangePassword_cshtml() {
        }
        public override void Execute() {
            
            #line 3 "..\..\Views\Dashboard\ChangePassword.cshtml"
  
    Layout = null;

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n\r\n<script>\r\n");

WriteLiteral("  ");

            
            #line 8 "..\..\Views\Dashboard\ChangePassword.cshtml"
Write(Html.JavascriptTranslation("showPinLng", __("Show PIN")));

            
            #line default
            #line hidden
this.WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 9 "..\..\Views\Dashboard\ChangePassword.cshtml"
Write(Html.JavascriptTranslation("hidePinLng", __("Hide PIN")));

            
            #line default
            #line hidden
this.WriteLiteral("\r\n</script>\r\n\r\n<div");

WriteLiteral(" class=\"kt-portlet kt-portlet--mobile kt-portlet--sortable hidden\"");

WriteLiteral(" id=\"passwordPanel\"");

WriteLiteral(" data-order-id=\"6\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"kt-portlet__head\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"kt-portlet__head-label\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" class=\"kt-portlet__head-icon\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-key\"");

WriteLiteral("></i>\r\n      </span>\r\n      <h3");

WriteLiteral(" class=\"kt-portlet__head-title\"");

WriteLiteral("><span>");

            
            #line 16 "..\..\Views\Dashboard\ChangePassword.cshtml"
               Write(_("User credentials"));

            
            #line default
            #line hidden
WriteLiteral("</span></h3>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"kt-portlet__head-toolbar\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"kt-portlet__head-group\"");

WriteLiteral(">\r\n        <button");

WriteLiteral(" class=\"btn btn-sm btn-icon btn-default btn-pill btn-icon-md hide-portlet\"");

WriteLiteral("><i");

WriteLiteral(" class=\"la la-close\"");

WriteLiteral("></i></button>\r\n      </div>\r\n    </div>\r\n  </div>\r\n  <div");

WriteLiteral(" class=\"kt-portlet__body\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\" col-lg-12 ver-flex-auto\"");

WriteLiteral(">\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteAttribute("class", Tuple.Create(" class=\"", 986), Tuple.Create("\"", 1088)
            
            #line 29 "..\..\Views\Dashboard\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 994), Tuple.Create("btn", 994), true)
, Tuple.Create(Tuple.Create(" ", 997), Tuple.Create("btn-info", 998), true)
, Tuple.Create(Tuple.Create(" ", 1006), Tuple.Create("kt-btn", 1007), true)
, Tuple.Create(Tuple.Create(" ", 1013), Tuple.Create("kt-btn--pill", 1014), true)
, Tuple.Create(Tuple.Create(" ", 1026), Tuple.Create("kt-btn--air", 1027), true)
, Tuple.Create(Tuple.Create(" ", 1038), Tuple.Create("mrr-05", 1039), true)
, Tuple.Create(Tuple.Create(" ", 1045), Tuple.Create<System.Object, System.Int32>(Model.Css(0) == "danger" ? "active" : ""
            
            #line default
            #line hidden
, 1046), false)
);

WriteLiteral(" onclick=\"$(\'#form-to-hide\').toggleClass(\'hidden\'); $(this).toggleClass(\'active\'" +
")\"");

WriteLiteral(">");

            
            #line 29 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                                                                                                                                               Write(_("Change password"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 30 "..\..\Views\Dashboard\ChangePassword.cshtml"
         if (Model.Pin != null)
        {

            
            #line default
            #line hidden
WriteLiteral("          <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air mrr-05\"");

WriteLiteral(" onclick=\"if ($(\'#pinToShow\').hasClass(\'hidden\')) { $(\'#pinToShow\').removeClass(\'h" +
"idden\'); $(this).addClass(\'active\').html(hidePinLng) } else { $(\'#pinToShow\').addClass(\'" +
"hidden\'); $(this).removeClass(\'active\').html(showPinLng) }\"");

WriteLiteral(">");

            
            #line 32 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                                                                                                                                                                                                                       Write(_("Show PIN"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

WriteLiteral("          <div");

WriteLiteral(" class=\"d-inline-block\"");

WriteLiteral("><div");

WriteLiteral(" id=\"pinToShow\"");

WriteLiteral(" class=\"hidden ver-flex-auto\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-arrow-right mrr-05\"");

WriteLiteral("></i><div");

WriteLiteral(" class=\" btn btn-success\"");

WriteLiteral(" id=\"pin-value\"");

WriteLiteral(">");

            
            #line 33 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                                                                                                                           Write(Model.Pin.Value);

            
            #line default
            #line hidden
WriteLiteral("</div></div></div>\r\n");

            
            #line 34 "..\..\Views\Dashboard\ChangePassword.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("          <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"hidden btn btn-info kt-btn kt-btn--pill kt-btn--air mrr-05\"");

WriteLiteral(" id=\"pinBtnToShow\"");

WriteLiteral(" onclick=\"if ($(\'#pinToShow\').hasClass(\'hidden\')) { $(\'#pinToShow\').removeClass(" +
"\'hidden\'); $(this).addClass(\'active\').html(hidePinLng) } else { $(\'#pinToShow\').addCla" +
"ss(\'hidden\'); $(this).removeClass(\'active\').html(showPinLng) }\"");

WriteLiteral(">");

            
            #line 36 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                         Write(_("Show PIN"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

WriteLiteral("          <div");

WriteLiteral(" class=\"d-inline-block\"");

WriteLiteral("><div");

WriteLiteral(" id=\"pinToShow\"");

WriteLiteral(" class=\"hidden ver-flex-auto\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-arrow-right mrr-05\"");

WriteLiteral("></i><div");

WriteLiteral(" class=\" btn btn-success\"");

WriteLiteral(" id=\"pin-value\"");

WriteLiteral("></div></div></div>\r\n");

            
            #line 38 "..\..\Views\Dashboard\ChangePassword.cshtml"
Write(Ajax.ActionLink(__("Generate PIN"), "GeneratePin", new { }, new AjaxOptions { UpdateTargetId = "pin-value", InsertionMode = InsertionMode.Replace, OnSuccess = "(function(){$('#pinBtnToShow').removeClass('hidden');$('#pinBtnToHide').addClass('hidden');})()" }, new { @class = "btn btn-success kt-btn kt-btn--pill kt-btn--air", id = "pinBtnToHide" }));

            
            #line default
            #line hidden
            
            #line 39 "..\..\Views\Dashboard\ChangePassword.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("      </div>\r\n");

            
            #line 41 "..\..\Views\Dashboard\ChangePassword.cshtml"
      if (Model.Msg(0) != null)
      {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 2848), Tuple.Create("\"", 2909)
            
            #line 43 "..\..\Views\Dashboard\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 2856), Tuple.Create("mrt-15", 2856), true)
, Tuple.Create(Tuple.Create(" ", 2862), Tuple.Create("col-lg-12", 2863), true)
, Tuple.Create(Tuple.Create(" ", 2872), Tuple.Create("kt-font-bolder", 2873), true)
, Tuple.Create(Tuple.Create(" ", 2887), Tuple.Create("kt-font-", 2888), true)
, Tuple.Create(Tuple.Create("", 2896), Tuple.Create<System.Object, System.Int32>(Model.Css(0)
            
            #line default
            #line hidden
, 2896), false)
);

WriteLiteral(">\r\n");

WriteLiteral("          ");

            
            #line 44 "..\..\Views\Dashboard\ChangePassword.cshtml"
     Write(Model.Msg(0));

            
            #line default
            #line hidden
            
            #line 44 "..\..\Views\Dashboard\ChangePassword.cshtml"
                       
WriteLiteral("\r\n        </div>\r\n");

            
            #line 46 "..\..\Views\Dashboard\ChangePassword.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n\r\n    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 2985), Tuple.Create("\"", 3042)
            
            #line 49 "..\..\Views\Dashboard\ChangePassword.cshtml"
, Tuple.Create(Tuple.Create("", 2993), Tuple.Create("mrt-15", 2993), true)
, Tuple.Create(Tuple.Create(" ", 2999), Tuple.Create<System.Object, System.Int32>(Model.Css(0) != "danger" ? "hidden" : ""
            
            #line default
            #line hidden
, 3000), false)
);

WriteLiteral(" id=\"form-to-hide\"");

WriteLiteral(">\r\n");

            
            #line 50 "..\..\Views\Dashboard\ChangePassword.cshtml"
      using (Ajax.BeginForm("ChangePassword", "Dashboard", new AjaxOptions { UpdateTargetId = "passwordPanel", InsertionMode = InsertionMode.ReplaceWith, OnFailure = "handleAjaxError", OnSuccess = "displayPassChange" }, new { @class = "form-horizontal" }))
      {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"form-group kt-form__group row\"");

WriteLiteral(">\r\n          <label");

WriteLiteral(" class=\"col-lg-3 col-form-label\"");

WriteLiteral(" for=\"\"");

WriteLiteral(">");

            
            #line 52 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                           Write(_("Original password"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          <div");

WriteLiteral(" class=\"col-lg-8\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 54 "..\..\Views\Dashboard\ChangePassword.cshtml"
       Write(Html.PasswordFor(model => model.Original, new { @class = "form-control kt-input", required = "required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"invalid-feedback\"");

WriteLiteral(">");

            
            #line 55 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                    Write(_("This field has to be filled."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n          </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group kt-form__group row\"");

WriteLiteral(">\r\n          <label");

WriteLiteral(" class=\"col-lg-3 col-form-label\"");

WriteLiteral(" for=\"\"");

WriteLiteral(">");

            
            #line 59 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                           Write(_("New password"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          <div");

WriteLiteral(" class=\"col-lg-8\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 61 "..\..\Views\Dashboard\ChangePassword.cshtml"
       Write(Html.PasswordFor(model => model.New, new { @class = "form-control kt-input", required = "required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"invalid-feedback\"");

WriteLiteral(">");

            
            #line 62 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                    Write(_("This field has to be filled."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n          </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"form-group kt-form__group row\"");

WriteLiteral(">\r\n          <label");

WriteLiteral(" class=\"col-lg-3 col-form-label\"");

WriteLiteral(" for=\"\"");

WriteLiteral(">");

            
            #line 66 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                           Write(_("Password confirmation"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n          <div");

WriteLiteral(" class=\"col-lg-8\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 68 "..\..\Views\Dashboard\ChangePassword.cshtml"
       Write(Html.PasswordFor(model => model.Confirmation, new { @class = "form-control kt-input", required = "required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"invalid-feedback\"");

WriteLiteral(">");

            
            #line 69 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                    Write(_("This field has to be filled."));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n          </div>\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"kt-portlet__foot pdb-0 pdl-0\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"kt-form__actions\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn btn-info kt-btn kt-btn--pill kt-btn--air\"");

WriteLiteral(">");

            
            #line 72 "..\..\Views\Dashboard\ChangePassword.cshtml"
                                                                       Write(_("Save"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n          </div>\r\n        </div>\r\n");

            
            #line 74 "..\..\Views\Dashboard\ChangePassword.cshtml"
      }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n\r\n  </div>\r\n</div>");

        }
    }
}
