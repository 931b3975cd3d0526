#pragma warning disable 1591

namespace ASP
{
    using ZenmeBex.Web;
    using ZenmeBex.Web.Helpers;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Department/Edit.cshtml")]
    public class _Views_Department_Edit_cshtml : i18n.I18NWebViewPage<ZenmeBex.Contracts.Entities.Department>
    {
        public _Views_Department_Edit_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 2 "..\..\Views\Department\Edit.cshtml"
  Layout = null;
            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 3 "..\..\Views\Department\Edit.cshtml"
  using (Ajax.BeginForm("Edit", "Department", null, new AjaxOptions() { OnFailure = "handleAjaxError", OnSuccess = "processResult" }, new { @class = "kt-form kt-form--state" }))
  {
            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\Department\Edit.cshtml"
Write(Html.HiddenFor(model => model.Id));

            
            #line default
            #line hidden
            
            #line 6 "..\..\Views\Department\Edit.cshtml"
Write(Html.Partial("_Form", Model));

            
            #line default
            #line hidden
            
            #line 7 "..\..\Views\Department\Edit.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
