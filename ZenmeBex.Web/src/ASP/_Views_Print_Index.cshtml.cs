#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    using i18n;
    using i18n.Helpers;
    
    using ZenmeBex.Ipp;
    
    using ZenmeBex.Contracts.Entities;
    
    using ZenmeBex.Storage;
    
    using ZenmeBex.Web.Helpers;
    
    using ZenmeBex.Web.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Terminal/Views/Print/Index.cshtml")]
    public partial class _Areas_Terminal_Views_Print_Index_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.StorageViewModel>
    {
        public System.Web.WebPages.HelperResult ColorDiv(ZenmeBex.Ipp.ColorOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                WriteTo(__razor_helper_writer, OptionDiv("ForceColor", id));
            
            });
        }
        
        
        public System.Web.WebPages.HelperResult SidesDiv(ZenmeBex.Ipp.SidesOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                WriteTo(__razor_helper_writer, OptionDiv("ForceSides", id));
            
            });
        }
        
        
        public System.Web.WebPages.HelperResult FinishingDiv(ZenmeBex.Ipp.FinishingOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                PrinterCapabilities capabilities = (PrinterCapabilities)Session["capabilities"];
            
                        
            if (id == FinishingOption.None || capabilities.FinishingOptions.Contains(id))
            {
                WriteTo(__razor_helper_writer, OptionDiv("Finishing", id));
            }
                      
            
            });
        }
        
        
        public System.Web.WebPages.HelperResult Connector(ZenmeBex.Contracts.Entities.Destination item)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                WriteLiteralTo(__razor_helper_writer, "  <a");
                
                WriteAttributeTo(__razor_helper_writer, "href", Tuple.Create(" href=\"", 933), Tuple.Create("\"", 990)
                , Tuple.Create(Tuple.Create("", 940), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", new { item.Id }), 940), false)
                );
                WriteLiteralTo(__razor_helper_writer, "><div");
                
                WriteAttributeTo(__razor_helper_writer, "class", Tuple.Create(" class=\"", 996), Tuple.Create("\"", 1088)
                , Tuple.Create(Tuple.Create("", 1004), Tuple.Create("tab", 1004), true)
                , Tuple.Create(Tuple.Create(" ", 1007), Tuple.Create<System.Object, System.Int32>(string.Format("{0}", Model.ConnectorId == item.Id ? " active" : ""), 1008), false)
                , Tuple.Create(Tuple.Create(" ", 1078), Tuple.Create("swipeXFix", 1079), true)
                );
                WriteLiteralTo(__razor_helper_writer, ">");
                WriteTo(__razor_helper_writer, item.Name);
                WriteLiteralTo(__razor_helper_writer, "</div></a>\r\n");
            
            });
        }
        public _Areas_Terminal_Views_Print_Index_cshtml()
        {
        }
        public override void Execute()
        {
            
  
#line 16 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
  
    ViewBag.Title = _("Job list");
    ViewBag.GreenButton = "submitFormForJobs('" + Url.Action("Print") + "')";
    ViewBag.AvailableConnectors = Model.AvailableConnectors;

            WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n<script>\r\n");

WriteLiteral("  ");

            
            #line 28 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
      Write(Html.JavascriptTranslation("printConfLng", __("Print confirmation")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 29 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
      Write(Html.JavascriptTranslation("jobSentLng", __("Your job has been sent to printer...")));

            
            #line default
            #line hidden
WriteLiteral("\r\n</script>\r\n\r\n<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"connectorId\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1339), Tuple.Create("\"", 1365)
, Tuple.Create(Tuple.Create("", 1347), Tuple.Create<System.Object, System.Int32>(Model.ConnectorId, 1347), false)
);

WriteLiteral(" />\r\n<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"parent\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1403), Tuple.Create("\"", 1424)
, Tuple.Create(Tuple.Create("", 1411), Tuple.Create<System.Object, System.Int32>(Model.Parent, 1411), false)
);

WriteLiteral(" />\r\n<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"parentTitle\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1467), Tuple.Create("\"", 1493)
, Tuple.Create(Tuple.Create("", 1475), Tuple.Create<System.Object, System.Int32>(Model.ParentTitle, 1475), false)
);

WriteLiteral(" />\r\n<!-- Content Include -->\r\n<main");

WriteLiteral(" class=\"tasks\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" id=\"location-cnt\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"location-arrow left hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_l.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div><!--DO NOT DELETE\r\n    --><div");

WriteLiteral(" class=\"location noselect grabbable-x\"");

WriteLiteral(" style=\"visibility:hidden;\"");

WriteLiteral(">\r\n");

 foreach (var connector in Model.AvailableConnectors)
      {
          Write(Connector(connector));
      }

WriteLiteral("    </div><!-- DO NOT DELETE\r\n    --><div");

WriteLiteral(" class=\"location-arrow right hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_r.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n  </div>\r\n\r\n");


            
            #line 59 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
 if (!string.IsNullOrEmpty(Model.Parent))
    {

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"path\"");

WriteLiteral("><span>");

            
            #line 61 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                  Write(Model.ParentTitle);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\r\n");


            
            #line 62 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("  <div");

WriteLiteral(" class=\"content noselect grabbable-y\"");

WriteLiteral(">\r\n");


            
            #line 64 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
       if (Model.Items.Count == 0)
            {
            
            #line default
            #line hidden
WriteLiteral("      <div");

WriteLiteral(" id=\"user-list\"");

WriteLiteral(">");

            
            #line 65 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                       Write(_("No Print Job is available"));

            
            #line default
            #line hidden
WriteLiteral(".</div>\r\n");


            
            #line 66 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
            }
            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 68 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
 if (!string.IsNullOrEmpty(Model.Parent))
          {
            string parent, parentName;

            var p = Model.Parent.LastIndexOf('\\');
            parent = (p == 0) ? string.Empty : Model.Parent.Substring(0, p);

            p = Model.ParentTitle.LastIndexOf('\\');
            parentName = (p == 0) ? string.Empty : Model.ParentTitle.Substring(0, p);


            
            #line default
            #line hidden
WriteLiteral("      <a");

WriteLiteral(" class=\"item folder double-click\"");

WriteAttribute("href", Tuple.Create(" href=\"", 2760), Tuple.Create("\"", 2862)
, Tuple.Create(Tuple.Create("", 2767), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", new { Model.ConnectorId, Parent = parent, ParentTitle = parentName }), 2767), false)
);

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(">..</div>\r\n        <img");

WriteLiteral(" class=\"task-img\"");

WriteLiteral(" alt=\"Folder detail\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/folder.png\"");

WriteLiteral(" />\r\n      </a>\r\n");


            
            #line 79 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
          }

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 81 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
 foreach (var f in Model.Items)
          {
            if (f.IsDirectory)
            {
            
            #line default
            #line hidden
WriteLiteral("        <a");

WriteLiteral(" class=\"item folder double-click\"");

WriteAttribute("href", Tuple.Create(" href=\"", 3162), Tuple.Create("\"", 3360)
, Tuple.Create(Tuple.Create("", 3169), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", new { Model.ConnectorId, Parent = string.Format("{0}\\{1}", Model.Parent, f.Id), ParentTitle = string.Format("{0}\\{1}", Model.ParentTitle, f.Name) }), 3169), false)
);

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(">");

            
            #line 85 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                               Write(f.Name);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n          <img");

WriteLiteral(" class=\"task-img\"");

WriteLiteral(" data-id=\"");

            
            #line 86 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                      Write(f.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" alt=\"Folder detail\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/folder.png\"");

WriteLiteral(" />\r\n        </a>\r\n");


            
            #line 88 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
            }
            else
            {
            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"item\"");

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"text\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 92 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
       Write(f.Name);

            
            #line default
            #line hidden
WriteLiteral("<br>\r\n            <span");

WriteLiteral(" class=\"s-hide\"");

WriteLiteral(">");

            
            #line 93 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                         Write(f.Created.ToString("g"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n          </div>\r\n          <img");

WriteLiteral(" class=\"task-img\"");

WriteLiteral(" data-id=\"");

            
            #line 95 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                      Write(f.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-type=\"task\"");

WriteLiteral(" alt=\"Task detail\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/task.png\"");

WriteLiteral(" />\r\n        </div>\r\n");


            
            #line 97 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
            }
          }

            
            #line default
            #line hidden
WriteLiteral("  </div>\r\n  <div");

WriteLiteral(" class=\"menu\"");

WriteLiteral(">\r\n    <button");

WriteLiteral(" class=\"btn six\"");

WriteLiteral(" id=\"select-all\"");

WriteLiteral(" onclick=\"selectAll()\"");

WriteLiteral(">");

            
            #line 101 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                           Write(_("Select All"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n    <div");

WriteLiteral(" class=\"btn six noselect\"");

WriteLiteral(" id=\"searchBtn\"");

WriteLiteral("><div");

WriteLiteral(" class=\"cnt\"");

WriteLiteral(" onclick=\"searchPrint()\"");

WriteLiteral("><img");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/search.png\"");

WriteLiteral(" /></div></div>\r\n    <div");

WriteLiteral(" class=\"six s-hide\"");

WriteLiteral("></div>\r\n");


            
            #line 103 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     if (Model.ConnectorId < 0)
      {
      
            
            #line default
            #line hidden
WriteLiteral("      <button");

WriteLiteral(" class=\"btn six disabled\"");

WriteLiteral(" id=\"delete-task\"");

WriteLiteral(">");

            
            #line 104 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                     Write(_("Delete"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");


            
            #line 105 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
      }
      else
      {
      
            
            #line default
            #line hidden
WriteLiteral("      <div");

WriteLiteral(" class=\"six s-hide\"");

WriteLiteral("></div>\r\n");


            
            #line 107 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    <button");

WriteLiteral(" class=\"btn six\"");

WriteLiteral(" id=\"open-finishing\"");

WriteLiteral(">");

            
            #line 108 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                              Write(_("Finishing"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n    <button");

WriteAttribute("class", Tuple.Create(" class=\"", 4538), Tuple.Create("\"", 4611)
, Tuple.Create(Tuple.Create("", 4546), Tuple.Create("btn", 4546), true)
, Tuple.Create(Tuple.Create(" ", 4549), Tuple.Create("six", 4550), true)
, Tuple.Create(Tuple.Create(" ", 4553), Tuple.Create<System.Object, System.Int32>((Model.ConnectorId == -1) ? "print-all-btn" : "disabled", 4554), false)
);

WriteLiteral(" id=\"print-task\"");

WriteLiteral(">");

            
            #line 109 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                                                                             Write((Model.ConnectorId == -1) ? _("Print All") : _("Print"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n  </div>\r\n</main>\r\n<!-- /Content Include -->\r\n\r\n<div");

WriteLiteral(" id=\"overlay\"");

WriteLiteral(">\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"task-detail-hide\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" id=\"dia-title\"");

WriteLiteral(">placeholder</span>\r\n      <div");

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

WriteLiteral(" id=\"left\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" class=\"img-swipe noselect\"");

WriteLiteral(" draggable=\"false\"");

WriteAttribute("src", Tuple.Create(" src=\"", 5177), Tuple.Create("\"", 5220)
, Tuple.Create(Tuple.Create("", 5183), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/preview.jpg"), 5183), false)
);

WriteLiteral(" />\r\n      </div>\r\n      <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">");

            
            #line 130 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                             Write(_("Received"));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(" id=\"received\"");

WriteLiteral(">placeholder</div>\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">");

            
            #line 132 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                             Write(_("Project"));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(" id=\"bill-code\"");

WriteLiteral(">placeholder</div>\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">");

            
            #line 134 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                             Write(_("Server"));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(" id=\"server\"");

WriteLiteral(">placeholder</div>\r\n        <p");

WriteLiteral(" id=\"note\"");

WriteLiteral(">-</p>\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"footer\"");

WriteLiteral(">\r\n");


            
            #line 139 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
       if (Model.ConnectorId < 0)
        {
        
            
            #line default
            #line hidden
WriteLiteral("        <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" data-tid=\"0\"");

WriteLiteral(" id=\"delete-task-detail-btn\"");

WriteLiteral(">");

            
            #line 140 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                                                        Write(_("Delete"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");


            
            #line 141 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
        }
        
            
            #line default
            #line hidden
WriteLiteral("      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" data-tid=\"0\"");

WriteLiteral(" id=\"print-task-detail-btn\"");

WriteLiteral(">");

            
            #line 142 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                                                                 Write(_("Print"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n    </div>\r\n  </div>\r\n\r\n\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"finishing-menu-hide\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\r\n      <span");

WriteLiteral(" id=\"dia-title\"");

WriteLiteral(">");

            
            #line 147 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                Write(_("Finishing options"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n      <div");

WriteLiteral(" class=\"btn-close-cnt\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" class=\"btn-close\"");

WriteLiteral(" src=\"/Content/Terminal/img/dia-close.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" />\r\n      </div>\r\n\r\n    </div>\r\n    <div");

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

WriteLiteral(">\r\n          <div");

WriteLiteral(" class=\"btn option opt-cat\"");

WriteLiteral(" data-cid=\"ForceColor\"");

WriteLiteral("><span>");

            
            #line 155 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                          Write(_("Color"));

            
            #line default
            #line hidden
WriteLiteral("</span><span");

WriteLiteral(" class=\"opt-value\"");

WriteLiteral("></span></div>\r\n          <div");

WriteLiteral(" class=\"btn option opt-cat\"");

WriteLiteral(" data-cid=\"ForceSides\"");

WriteLiteral("><span>");

            
            #line 156 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                         Write(_("Sides"));

            
            #line default
            #line hidden
WriteLiteral("</span><span");

WriteLiteral(" class=\"opt-value\"");

WriteLiteral("></span></div>\r\n");


            
            #line 157 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
          if (((PrinterCapabilities)Session["capabilities"]).CanModifyFinishing)
          {
            
            #line default
            #line hidden
WriteLiteral("              <div");

WriteLiteral(" class=\"btn option opt-cat\"");

WriteLiteral(" data-cid=\"FinishingOption\"");

WriteLiteral("><span>");

            
            #line 158 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                Write(_("Finishing"));

            
            #line default
            #line hidden
WriteLiteral("</span><span");

WriteLiteral(" class=\"opt-value\"");

WriteLiteral("></span></div>\r\n");


            
            #line 159 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                  }

            
            #line default
            #line hidden
WriteLiteral("\r\n          <div");

WriteLiteral(" class=\"btn option opt-cat\"");

WriteLiteral(" data-cid=\"ForceCopies\"");

WriteLiteral("><span>");

            
            #line 161 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                         Write(_("Number of copies"));

            
            #line default
            #line hidden
WriteLiteral("</span><span");

WriteLiteral(" class=\"opt-value\"");

WriteLiteral("></span></div>\r\n        </div>\r\n        <div");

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

WriteLiteral(" /></div>\r\n        <div");

WriteLiteral(" class=\"opt-menu noselect grabbable-y\"");

WriteLiteral(" data-cid=\"ForceColor\"");

WriteLiteral(">\r\n");

WriteLiteral("          ");

            
            #line 166 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(ColorDiv(ColorOption.NotSelected));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 167 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(ColorDiv(ColorOption.Mono));

            
            #line default
            #line hidden
WriteLiteral("\r\n          <!--");

            
            #line 168 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
    Write(ColorDiv(ColorOption.Color));

            
            #line default
            #line hidden
WriteLiteral("-->\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"opt-menu noselect grabbable-y\"");

WriteLiteral(" data-cid=\"ForceSides\"");

WriteLiteral(">\r\n");

WriteLiteral("          ");

            
            #line 170 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(SidesDiv(SidesOption.OneSided));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 171 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(SidesDiv(SidesOption.TwoSidedLongEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 172 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(SidesDiv(SidesOption.TwoSidedShortEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 173 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(SidesDiv(SidesOption.TwoSidedSwitchingEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"opt-menu noselect grabbable-y\"");

WriteLiteral(" data-cid=\"FinishingOption\"");

WriteLiteral(">\r\n");

WriteLiteral("          ");

            
            #line 175 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.None));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 176 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.Punch));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 177 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.Stamp));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 178 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.Staple));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 179 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.Collate));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 180 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.SaddlStitch));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("          ");

            
            #line 182 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.TopLT));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 183 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.TopRT));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 184 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.LeftBottom));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 185 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.LeftTop));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 186 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.RightTop));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("          ");

            
            #line 187 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
     Write(FinishingDiv(FinishingOption.RightBottom));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"opt-menu noselect grabbable-y\"");

WriteLiteral(" data-cid=\"ForceCopies\"");

WriteLiteral(">\r\n          <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"copies-no\"");

WriteLiteral(" data-cid=\"ForceCopies\"");

WriteLiteral(" placeholder=\"1\"");

WriteLiteral(" />\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"btn arrow down hidden\"");

WriteLiteral("><img");

WriteLiteral(" class=\"\"");

WriteLiteral(" src=\"/Content/Terminal/img/arrow_d.png\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" /></div>\r\n      </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"footer\"");

WriteLiteral(">\r\n      <button");

WriteLiteral(" class=\"btn hidden\"");

WriteLiteral(" id=\"resetFinishing\"");

WriteLiteral(">");

            
            #line 192 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                                      Write(_("Reset"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"finishing-cancel\"");

WriteLiteral(" onclick=\"closeDia()\"");

WriteLiteral(">");

            
            #line 193 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                                                               Write(_("Cancel"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n      <button");

WriteLiteral(" class=\"btn\"");

WriteLiteral(" id=\"save-settings\"");

WriteLiteral(">");

            
            #line 194 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
                                                                                                  Write(_("Apply"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n    </div>\r\n  </div>\r\n\r\n  <div");

WriteLiteral(" class=\"dialog\"");

WriteLiteral(" id=\"search-dialog\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"footer\"");

WriteLiteral(">\r\n      <div");

WriteLiteral(" class=\"search-cnt\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"search\"");

WriteLiteral(" class=\"side-btn\"");

WriteLiteral("><!--DO NOT DELETE\r\n        --><div");

WriteLiteral(" class=\"side-btn-div\"");

WriteLiteral(" onclick=\"filtertasks()\"");

WriteLiteral(" id=\"search-btn\"");

WriteLiteral("><img");

WriteLiteral(" class=\"side-btn-img\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/search.png\"");

WriteLiteral(" /></div><!--DO NOT DELETE\r\n        --><div");

WriteLiteral(" class=\"side-btn-div\"");

WriteLiteral(" onclick=\"closefiltertask()\"");

WriteLiteral("><img");

WriteLiteral(" class=\"side-btn-img\"");

WriteLiteral(" draggable=\"false\"");

WriteLiteral(" src=\"/Content/Terminal/img/dia-close.png\"");

WriteLiteral(" /></div>\r\n      </div>\r\n    </div>\r\n  </div>\r\n\r\n");

WriteLiteral("  ");

            
            #line 203 "..\..\Areas\Terminal\Views\Print\Index.cshtml"
Write(Html.Partial("_confirmationDialog"));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>");
        }
    }
}
#pragma warning restore 1591
