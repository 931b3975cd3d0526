#pragma warning disable 1591

namespace ASP
{
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    #line 2 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
            using ZenmeBex.Contracts;
    
    #line default
    #line hidden
    #line 3 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
            using ZenmeBex.Rules;
    
    #line default
    #line hidden
    #line 4 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
            using ZenmeBex.Web.Areas.Mfp.Controllers;
    
    #line default
    #line hidden
    #line 5 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
            using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    #line 6 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
            using ZenmeBex.Web.Models;
    
    #line default
    #line hidden
    #line 8 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
    
    #line default
    #line hidden
    #line 9 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Storage/_Form.cshtml")]
    public class _Areas_Mfp_Views_Storage__Form_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.StorageViewModel>
    {
#line hidden

        public _Areas_Mfp_Views_Storage__Form_cshtml()
        {
        }
        public override void Execute()
        {
#line 11 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
 using (Html.BeginForm("Index", "Storage", FormMethod.Post, new { @id = "jobsForm" }))
{
    
#line default
#line hidden
            
            #line 12 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.Id));

#line default
#line hidden
            
            #line 13 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.Parent));

#line default
#line hidden
            
            #line 14 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.ConnectorId));

#line default
#line hidden
            
            #line 15 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.Page));

#line default
#line hidden
            
            #line 16 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.ForceColor));

#line default
#line hidden
            
            #line 17 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.ForceSides));

#line default
#line hidden
            
            #line 18 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.ForceCopies));

#line default
#line hidden
            
            #line 19 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.Finishing));

#line default
#line hidden
            
            #line 20 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.ForceRanges));

#line default
#line hidden
            
            #line 21 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.SelectedJobs));

#line default
#line hidden
            
            #line 22 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
Write(Html.HiddenFor(m => m.Search));

#line default
#line hidden
            
            #line 23 "..\..\Areas\Mfp\Views\Storage\_Form.cshtml"
}

#line default
#line hidden
        }
    }
}
#pragma warning restore 1591
