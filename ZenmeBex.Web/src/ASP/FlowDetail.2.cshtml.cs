namespace ASP
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web.Mvc.Html;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Terminal/Views/Scan/FlowDetail.cshtml")]
    public class _Areas_Terminal_Views_Scan_FlowDetail_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.FlowDetailViewModel>
    {
        public _Areas_Terminal_Views_Scan_FlowDetail_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 3 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
  ViewBag.Title = @_("Scan Flow Detail");
  ViewBag.GreenButton = "startScan();";

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n<script>\r\n");

WriteLiteral("  ");

            
            #line 9 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "infoDiaTextLng", Regex.Replace(Model.Description ?? "", "\\r\\n?|\\n", "<br>")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 10 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "infoDiaTitleLng", __("Scan WorkFlow info")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 11 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "scanConfirmLng", __("Scan Confirmation")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 12 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "somethingWrongLng", __("Something is wrong!")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 13 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "jobStartedLng", __("Your scan job has been started...")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 14 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "jobFinishedLng", __("Scan has been finished!")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 15 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "paramRequiredLng", __("Parameter {0} is required or has invalid value")));

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n");

WriteLiteral("  ");

            
            #line 17 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "paramMinValueLng", __("Minimal value of parameter {0} is {1}")));

            
            #line default
            #line hidden

WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 18 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.JavascriptTranslation(Html, "paramMaxValueLng", __("Maximal value of parameter {0} is {1}")));

            
            #line default
            #line hidden

WriteLiteral("\r\n</script>\r\n");

            
            #line 20 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(Html.Partial("_scanExecution"));

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n<!-- Content Include -->\r\n<main");

WriteLiteral(" class=\"tasks\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"sub-title shorten\"");

WriteLiteral(">");

            
            #line 23 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                        Write(Model.Name);

            
            #line default
            #line hidden

WriteLiteral("</div>\r\n  <div");

WriteLiteral(" class=\"content scan-menu\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 25 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(Html.EditorFor(m => m.Parameters));

            
            #line default
            #line hidden

WriteLiteral("\r\n  </div>\r\n  <div");

WriteLiteral(" class=\"menu\"");

WriteLiteral(">\r\n    <button");

WriteLiteral(" class=\"btn six table-align\"");

WriteAttribute("style", Tuple.Create(" style=\"", 1334), Tuple.Create("\"", 1417)
, Tuple.Create(Tuple.Create("", 1342), Tuple.Create("visibility:", 1342), true)
            
            #line 28 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
, Tuple.Create(Tuple.Create("", 1353), Tuple.Create<System.Object, System.Int32>(string.IsNullOrEmpty(Model.Description) ? "hidden" : "visible"
            
            #line default
            #line hidden
, 1353), false)
, Tuple.Create(Tuple.Create("", 1416), Tuple.Create(";", 1416), true)
);

WriteLiteral(" id=\"info-btn\"");

WriteLiteral("><div><div");

WriteLiteral(" class=\"pxfix\"");

WriteLiteral(">");

            
            #line 28 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                       Write(@_("Info"));

            
            #line default
            #line hidden

WriteLiteral("</div></div></button>\r\n    <div");

WriteLiteral(" class=\"six s-hide\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" class=\"six s-hide\"");

WriteLiteral("></div>\r\n    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1568), Tuple.Create("\"", 1595)
            
            #line 31 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
, Tuple.Create(Tuple.Create("", 1575), Tuple.Create<System.Object, System.Int32>(Url.Action("Index")
            
            #line default
            #line hidden
, 1575), false)
);

WriteLiteral(" class=\"btn six table-align\"");

WriteLiteral("><div><div");

WriteLiteral(" class=\"pxfix\"");

WriteLiteral(">");

            
            #line 31 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                          Write(@_("Back"));

            
            #line default
            #line hidden

WriteLiteral("</div></div></a>\r\n    <button");

WriteLiteral(" class=\"btn six table-align\"");

WriteLiteral(" id=\"open-finishing\"");

WriteLiteral("><div><div");

WriteLiteral(" class=\"pxfix\"");

WriteLiteral(">");

            
            #line 32 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                                       Write(@_("Scan settings"));

            
            #line default
            #line hidden

WriteLiteral("</div></div></button>\r\n    <button");

WriteAttribute("class", Tuple.Create(" class=\"", 1814), Tuple.Create("\"", 1892)
, Tuple.Create(Tuple.Create("", 1822), Tuple.Create("btn", 1822), true)
, Tuple.Create(Tuple.Create(" ", 1825), Tuple.Create("six", 1826), true)
, Tuple.Create(Tuple.Create(" ", 1829), Tuple.Create("loader", 1830), true)
            
            #line 33 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
, Tuple.Create(Tuple.Create(" ", 1836), Tuple.Create(Model.IsBusy ? "disabled" : string.Empty, 1837), false)

, Tuple.Create(Tuple.Create(" ", 1880), Tuple.Create("table-align", 1881), true)
);

WriteLiteral(" id=\"scan-btn\"");

WriteLiteral(" data-fid=\"");

            
            #line 33 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                   Write(Model.Id);

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral("><div><div");

WriteLiteral(" class=\"pxfix\"");

WriteLiteral("><img");

WriteLiteral(" src=\"/Content/terminal/img/loading.gif\"");

WriteLiteral(" />");

WriteLiteral("<span");

WriteLiteral(" class=\"text\"");

WriteLiteral(">");

            
            #line 33 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                                                                                                                                                                  Write(@_("Scan"));

            
            #line default
            #line hidden

WriteLiteral("</span></div></div></button>\r\n  </div>\r\n</main>\r\n<!-- /Content Include -->\r\n\r\n<" +
"div");

WriteLiteral(" id=\"overlay\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"select-list-hide\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" id=\"dia-title\"");

WriteLiteral(">Select-param list</span>\r\n      <div");

WriteLiteral(" class=\"btn-close-cnt\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" class=\"btn-close\"");

WriteLiteral(" src=\"/Content/Terminal/img/dia-close.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" />\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"shortcuts hidden\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn\"");

WriteLiteral(">A</div>\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"full\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn arrow up hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_u.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n        <div");

WriteLiteral(" class=\"par-menu noselect grabbable-y\"");

WriteLiteral(" data-cid=\"2\"");

WriteLiteral(" data-type=\"\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"btn option\"");

WriteLiteral(" data-cid=\"2\"");

WriteLiteral(" data-id=\"1\"");

WriteLiteral(">Loading...</div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"btn arrow down hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_d.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"footer\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"search-cnt\"");

WriteLiteral(" id=\"searchCnt\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"search\"");

WriteLiteral(" class=\"side-btn\"");

WriteLiteral("><!--DO NOT DELETE\r\n        --><div");

WriteLiteral(" class=\"side-btn-div\"");

WriteLiteral(" id=\"search-btn\"");

WriteLiteral(" data-cid=\"1\"");

WriteLiteral("><img");

WriteLiteral(" class=\"side-btn-img\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/search.png\"");

WriteLiteral(" /></div><!--DO NOT DELETE\r\n        --><div");

WriteLiteral(" class=\"side-btn-div hidden\"");

WriteLiteral(" id=\"add-folder-btn\"");

WriteLiteral(" data-path=\"\"");

WriteLiteral(" data-err-title=\"");

            
            #line 65 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                               Write(@_("Something is wrong!"));

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral(" data-err-msg=\"");

            
            #line 65 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                             Write(@_("Name of the subfolder cannot be an empty string!"));

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral("><img");

WriteLiteral(" class=\"side-btn-img\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/plus.png\"");

WriteLiteral(" /></div>\r\n      </div>\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">");

            
            #line 67 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                 Write(@_("Cancel"));

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"select-list\"");

WriteLiteral(">");

            
            #line 68 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                        Write(@_("Select"));

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n    </div>\r\n  </div>\r\n\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"finishing-menu-hide\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" id=\"dia-title\"");

WriteLiteral(">");

            
            #line 72 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                Write(@_("Scan settings"));

            
            #line default
            #line hidden

WriteLiteral("</span>\r\n      <div");

WriteLiteral(" class=\"btn-close-cnt\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" class=\"btn-close\"");

WriteLiteral(" src=\"/Content/Terminal/img/dia-close.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" />\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn arrow up hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_u.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n        <div");

WriteLiteral(" class=\"par-menu noselect grabbable-y cnt\"");

WriteLiteral(">\r\n");

            
            #line 78 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
 foreach (var setting in Model.Settings)
{

WriteLiteral("            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 4408), Tuple.Create("\"", 4482)
, Tuple.Create(Tuple.Create("", 4416), Tuple.Create("btn", 4416), true)
, Tuple.Create(Tuple.Create(" ", 4419), Tuple.Create("option", 4420), true)
, Tuple.Create(Tuple.Create(" ", 4426), Tuple.Create("opt-cat", 4427), true)
            
            #line 79 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
, Tuple.Create(Tuple.Create(" ", 4434), Tuple.Create(setting.Editable ? string.Empty : "disabled"
, 4435), false)
);

WriteLiteral(" data-cid=\"");

            
            #line 79 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                          Write(setting.Key);

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral("><span>");

            
            #line 79 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                                                               Write(@_(setting.Title));

            
            #line default
            #line hidden

WriteLiteral("</span><span");

WriteLiteral(" class=\"opt-value\"");

WriteLiteral(">: ");

            
            #line 79 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                                                                                                 Write(setting.Label);

            
            #line default
            #line hidden

WriteLiteral("</span></div>\r\n");

            
            #line 80 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
}

            
            #line default
            #line hidden

WriteLiteral("        </div>\r\n        <div");

WriteLiteral(" class=\"btn arrow down hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_d.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"ver-divider\"");

WriteLiteral("></div>\r\n      <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn arrow up hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_u.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n");

            
            #line 85 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
         foreach (var setting in Model.Settings)
        {

WriteLiteral("          <div");

WriteLiteral(" class=\"opt-menu noselect grabbable-y\"");

WriteLiteral(" data-cid=\"");

            
            #line 86 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                       Write(setting.Key);

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral(">\r\n");

            
            #line 87 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
             foreach (var option in setting.SelectList)
            {

WriteLiteral("              <div");

WriteAttribute("class", Tuple.Create(" class=\"", 5178), Tuple.Create("\"", 5239)
, Tuple.Create(Tuple.Create("", 5186), Tuple.Create("btn", 5186), true)
, Tuple.Create(Tuple.Create(" ", 5189), Tuple.Create("option", 5190), true)
            
            #line 88 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
, Tuple.Create(Tuple.Create(" ", 5196), Tuple.Create(option.Selected ? "active" : string.Empty
, 5197), false)
);

WriteLiteral(" data-cid=\"");

            
            #line 88 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                         Write(setting.Key);

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral(" data-id=\"");

            
            #line 88 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                                      Write(option.Value);

            
            #line default
            #line hidden

WriteLiteral("\"");

WriteLiteral(">");

            
            #line 88 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                                                                                                                                                               Write(@_(option.Text));

            
            #line default
            #line hidden

WriteLiteral("</div>\r\n");

            
            #line 89 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
            }

            
            #line default
            #line hidden

WriteLiteral("          </div>\r\n");

            
            #line 91 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
        }

            
            #line default
            #line hidden

WriteLiteral("        <div");

WriteLiteral(" class=\"btn arrow down hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_d.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"footer\"");

WriteLiteral(">\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"finishing-cancel\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">");

            
            #line 95 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                        Write(@_("Cancel"));

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"save-settings\"");

WriteLiteral(">");

            
            #line 96 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                               Write(@_("Apply"));

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n    </div>\r\n  </div>\r\n\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"assembly-dialog\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" id=\"dia-title\"");

WriteLiteral(">");

            
            #line 101 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                Write(@_("Separate scan"));

            
            #line default
            #line hidden

WriteLiteral("</span>\r\n      <div");

WriteLiteral(" class=\"btn-close-cnt\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" class=\"btn-close\"");

WriteLiteral(" src=\"/Content/Terminal/img/dia-close.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" />\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"msg-cnt\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"msg-area\"");

WriteLiteral(">");

            
            #line 106 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                Write(@_("Segments"));

            
            #line default
            #line hidden

WriteLiteral(": <b");

WriteLiteral(" id=\"segments\"");

WriteLiteral(">0</b><br />");

            
            #line 106 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                                              Write(@_("Status"));

            
            #line default
            #line hidden

WriteLiteral(": <b");

WriteLiteral(" id=\"status\"");

WriteLiteral("></b></div>\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"footer\"");

WriteLiteral(">\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"assemblyNextBtn\"");

WriteLiteral(">");

            
            #line 109 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                               Write(@_("Next page"));

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"assemblyFinishBtn\"");

WriteLiteral(">");

            
            #line 110 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
                                                                 Write(@_("Finish"));

            
            #line default
            #line hidden

WriteLiteral("</button>\r\n    </div>\r\n  </div>\r\n\r\n");

WriteLiteral("  ");

            
            #line 114 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
Write(Html.Partial("_confirmationDialog"));

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n  <!-- Numeric keypad  -->\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"keypad-dialog\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" class=\"dia-title\"");

WriteLiteral(">title</span>\r\n      <div");

WriteLiteral(" class=\"btn-close-cnt\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" class=\"btn-close\"");

WriteLiteral(" src=\"/Content/Terminal/img/dia-close.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" />\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"body-cnt\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n          <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"keypad-display\"");

WriteLiteral(" id=\"keypad-display\"");

WriteLiteral(" />\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"lineone\"");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"1\"");

WriteLiteral(">\r\n            <div>\r\n              <span>1</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"2\"");

WriteLiteral(">\r\n            <div>\r\n              <span>2</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"3\"");

WriteLiteral(">\r\n            <div>\r\n              <span>3</span>\r\n            </div>\r\n          </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"4\"");

WriteLiteral(">\r\n            <div>\r\n              <span>4</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"5\"");

WriteLiteral(">\r\n            <div>\r\n              <span>5</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"6\"");

WriteLiteral(">\r\n            <div>\r\n              <span>6</span>\r\n            </div>\r\n          </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"7\"");

WriteLiteral(">\r\n            <div>\r\n              <span>7</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"8\"");

WriteLiteral(">\r\n            <div>\r\n              <span>8</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"9\"");

WriteLiteral(">\r\n            <div>\r\n              <span>9</span>\r\n            </div>\r\n          </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"num-row\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"del\"");

WriteLiteral(">\r\n            <div>\r\n              <span>\r\n                <img");

WriteLiteral(" class=\"\"");

WriteLiteral(" draggable=\"false\"");

WriteAttribute("src", Tuple.Create(" src=\"", 8419), Tuple.Create("\"", 8462)
            
            #line 163 "..\..\Areas\Terminal\Views\Scan\FlowDetail.cshtml"
, Tuple.Create(Tuple.Create("", 8425), Tuple.Create<System.Object, System.Int32>(Href("~/Content/terminal/img/keypad-del.png")
, 8425), false)
);

WriteLiteral(" />\r\n              </span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"0\"");

WriteLiteral(">\r\n            <div>\r\n              <span>0</span>\r\n            </div>\r\n          </div>\r\n          <div");

WriteLiteral(" class=\"key\"");

WriteLiteral(" data-val=\"ok\"");

WriteLiteral(">\r\n            <div>\r\n              <span>OK</span>\r\n            </div>\r\n          </div>\r\n        </div>\r\n\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>");

        }
    }
}
#pragma warning restore 1591
