#pragma warning disable 1591

namespace ASP
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/EventLog/UserImport.cshtml")]
    public class _Views_EventLog_UserImport_cshtml : i18n.I18NWebViewPage<System.Collections.Generic.List<ZenmeBex.Contracts.Entities.EventLog>>
    {
        public _Views_EventLog_UserImport_cshtml()
        {
        }
        public override void Execute()
        {
ViewBag.Title = this._("Department list");
  

ViewBag.Help = "Departments.html";
ViewBag.Js = "department-index.js";WriteLiteral("\r\n");
WriteLiteral(@"
<div class=""m-content"">
  <div class=""m-portlet m-portlet--mobile"">
    <div class=""m-portlet__head"">
      <div class=""m-portlet__head-caption"">
        <div class=""m-portlet__head-title"">
          <div class=""m-input-icon m-input-icon--left"">
            <input type=""text"" class=""form-control m-input"" placeholder=""Search..."" id=""generalSearch"">
            <span class=""m-input-icon__icon m-input-icon__icon--left"">
              <span><i class=""la la-search""></i></span>
            </span>
          </div>
        </div>
      </div>
    </div>
    <div id=""refresh-table-cnt"">
      <div class=""m-portlet__body"" id=""refresh-table"">
        <!--begin: Datatable -->
        <table class=""m-datatable"" id=""departmentList"" width=""100%"">
          <thead>
            <tr>
              <th title=""");
                         Write(_("Time"));
            
            #line default
            #line hidden
WriteLiteral("\" data-field=\"Time\">");
                                          Write(_("Time"));
            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th title=\"");
                        Write(_("Level"));
            
            #line default
            #line hidden
WriteLiteral("\" data-field=\"Level\">");
                                      Write(_("Level"));
            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th title=\"");
                        Write(_("User"));
            
            #line default
            #line hidden
WriteLiteral("\" data-field=\"User\">");
                                    Write(_("User"));
            
            #line default
            #line hidden
WriteLiteral("</th>\r\n              <th title=\"");
                        Write(_("Message"));
            
            #line default
            #line hidden
WriteLiteral("\" data-field=\"Value\">");
                                       Write(_("Message"));
            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n          </thead>\r\n          <tbody id=\"\">\r\n");
            
            #line 38 "..\..\Views\EventLog\UserImport.cshtml"
            
            #line default
            #line hidden
            
            #line 38 "..\..\Views\EventLog\UserImport.cshtml"
             foreach (var department in Model)
            {
            
            #line default
            #line hidden
WriteLiteral("            <tr id=\"row-");
                     Write(department.Id);
            
            #line default
            #line hidden
WriteLiteral("\" data-did=\"");
                                 Write(department.Id);
            
            #line default
            #line hidden
WriteLiteral("\">\r\n              <td>");
              Write(department.AccessTime);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n              <td>");
              Write(department.Level);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n              <td>");
              
            
            #line 43 "..\..\Views\EventLog\UserImport.cshtml"
               if(department.User != null) { Write(department.User.UserName); } 
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n              <td>");
              Write(department.Value);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n");
            
            #line 45 "..\..\Views\EventLog\UserImport.cshtml"
            }
            
            #line default
            #line hidden
WriteLiteral("          </tbody>\r\n        </table>\r\n        <!--end: Datatable -->\r\n      </div>\r\n    </div>\r\n  </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n");
        }
    }
}
#pragma warning restore 1591
