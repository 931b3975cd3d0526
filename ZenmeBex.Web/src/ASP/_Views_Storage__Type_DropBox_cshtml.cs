namespace ASP
{
    using i18n;
    using ZenmeBex;
    using ZenmeBex.Contracts;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Http.Description;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Storage/_Type_DropBox.cshtml")]
    public partial class _Views_Storage__Type_DropBox_cshtml : i18n.I18NWebViewPage<ZenmeBex.Contracts.Configuration.DropBoxConfiguration>
    {
        public _Views_Storage__Type_DropBox_cshtml()
        {
        }
        public override void Execute()
        {
string ToolTip = @__((@"You can use any system parameter or parameter assigned to workflow. Please see Help page to complete list of system parameters."));

WriteLiteral("\r\n");

            
            #line 3 "..\..\Views\Storage\_Type_DropBox.cshtml"
Write(Html.Hidden("confToken", Model.Token));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div class=\"form-group kt-form__group row\">\r\n  <label class=\"col-lg-3 col-form-" +
"label refresh-tooltip\" for=\"\">");

            
            #line 7 "..\..\Views\Storage\_Type_DropBox.cshtml"
                                 Write(@_("Path"));

            
            #line default
            #line hidden
WriteLiteral("&nbsp;&nbsp;<i class=\"fa fa-info\" data-container=\"body\" data-toggle=\"kt-tooltip\" data-pla" +
"cement=\"top\" title=\"");

            
            #line 7 "..\..\Views\Storage\_Type_DropBox.cshtml"
                                                                                                                Write(ToolTip);

            
            #line default
            #line hidden
WriteLiteral("\"></i></label>\r\n  <div class=\"col-lg-8\">");

            
            #line 8 "..\..\Views\Storage\_Type_DropBox.cshtml"
        Write(Html.TextBox("confPath", Model.Path, new { @class = "form-control kt-input", required = "required" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n</div>\r\n\r\n");

            
            #line 11 "..\..\Views\Storage\_Type_DropBox.cshtml"
 if (!Model.IsAuthorized())
{

            
            #line default
            #line hidden
WriteLiteral("  <div class=\"alert alert-secondary\" role=\"alert\">\r\n");

WriteLiteral("    ");

            
            #line 14 "..\..\Views\Storage\_Type_DropBox.cshtml"
Write(@_((@"DropBox must be authorized by user. Click on key icon and you will be redirected to your DropBox Account where you can authorize ZenmeBex to use your DropBox.")));

            
            #line default
            #line hidden
WriteLiteral("\r\n  </div>\r\n");

            
            #line 16 "..\..\Views\Storage\_Type_DropBox.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
