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
    [PageVirtualPath("~/Views/Storage/_Type_Folder.cshtml")]
    public partial class _Views_Storage__Type_Folder_cshtml : i18n.I18NWebViewPage<ZenmeBex.Contracts.Configuration.FolderConfiguration>
    {
        public _Views_Storage__Type_Folder_cshtml()
        {
        }
        public override void Execute()
        {

WriteLiteral("\r\n");

string ToolTip = @__((@"You can use any system parameter or parameter assigned to workflow. Please see Help page to complete list of system parameters."));

WriteLiteral("\r\n<div class=\"form-group kt-form__group row\">\r\n  <label class=\"col-lg-3 col-form-label\" fo" +
"r=\"\">");

            
            #line 5 "..\..\Views\Storage\_Type_Folder.cshtml"
                                Write(@_("Path"));

            
            #line default
            #line hidden
WriteLiteral("&nbsp;&nbsp;<i class=\"fa fa-info\" data-container=\"body\" data-toggle=\"kt-tooltip\" data-pla" +
"cement=\"top\" title=\"");

            
            #line 5 "..\..\Views\Storage\_Type_Folder.cshtml"
                                                                                                             Write(ToolTip);

            
            #line default
            #line hidden
WriteLiteral("\"></i></label>\r\n  <div class=\"col-lg-8\">");

            
            #line 6 "..\..\Views\Storage\_Type_Folder.cshtml"
       Write(Html.TextBox("confPath", Model.Path, new { @class = "form-control kt-input" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n</div>\r\n<div class=\"form-group kt-form__group row\">\r\n  <label class=\"col-lg-3 col" +
"-form-label\" for=\"\">");

            
            #line 9 "..\..\Views\Storage\_Type_Folder.cshtml"
                                Write(@_("DFS"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n  <div class=\"col-lg-6\">\r\n    <span class=\"kt-switch kt-switch--icon kt-swit" +
"ch--info kt-switch--outline\">\r\n      <label><input type=\"checkbox\" name=\"confIsDfs\"");

            
            #line 12 "..\..\Views\Storage\_Type_Folder.cshtml"
                                                                          Write(Html.Raw(" value=\"" + Model.IsDfs.ToString() + "\" onclick=\"$(this).attr('value', ($(this).val() == 'True' ? 'False' : 'True'));\" " + (Model.IsDfs ? "checked=\"checked\"" : "")));

            
            #line default
            #line hidden
WriteLiteral(" /><span></span></label>\r\n    </span>\r\n  </div>\r\n</div>\r\n<div class=\"form-group kt-" +
"form__group row\">\r\n  <label class=\"col-lg-3 col-form-label\" for=\"\">");

            
            #line 19 "..\..\Views\Storage\_Type_Folder.cshtml"
                                Write(@_("Login"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n  <div class=\"col-lg-8\">");

            
            #line 20 "..\..\Views\Storage\_Type_Folder.cshtml"
       Write(Html.TextBox("confLogin", Model.Login, new { @class = "form-control kt-input" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n</div>\r\n<div class=\"form-group kt-form__group row\">\r\n  <label class=\"col-lg-3 col" +
"-form-label\" for=\"\">");

            
            #line 23 "..\..\Views\Storage\_Type_Folder.cshtml"
                                Write(@_("Password"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n  <div class=\"col-lg-8\">");

            
            #line 24 "..\..\Views\Storage\_Type_Folder.cshtml"
       Write(Html.Password("confPassword", null, new { autocomplete = "new-password", @class = "form-control kt-input" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n</div>\r\n<div class=\"form-group kt-form__group row\">\r\n  <label class=\"col-lg-3 col" +
"-form-label\" for=\"\">");

            
            #line 27 "..\..\Views\Storage\_Type_Folder.cshtml"
                                Write(@_("Domain"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n  <div class=\"col-lg-8\">");

            
            #line 28 "..\..\Views\Storage\_Type_Folder.cshtml"
       Write(Html.TextBox("confDomain", Model.Domain, new { @class = "form-control kt-input" }));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n</div>\r\n");

WriteLiteral("\r\n");

        }
    }
}
