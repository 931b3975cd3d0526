#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Dynamic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using System.Web.Script.Services;
    using System.Web.Services;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    using ZenmeBex.Web.Helpers;
    
    #line 1 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    using i18n;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Print/_Form.cshtml")]
    public class _Areas_Mfp_Views_Print__Form_cshtml : i18n.I18NWebViewPage<HomePrintViewModel>
    {
        public override void Execute()
        {
            
            #line 4 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
     using (Html.BeginForm("Index", "Print", FormMethod.Post, new { @id = "jobsForm" }))
    {

#line default
#line hidden

#line 6 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.Id));

#line default
#line hidden

#line 7 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.Connector));

#line default
#line hidden

#line 8 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.Page));

#line default
#line hidden

#line 9 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.ForceColor));

#line default
#line hidden

#line 10 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.ForceSides));

#line default
#line hidden

#line 11 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.ForceCopies));

#line default
#line hidden

#line 12 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.Finishing));

#line default
#line hidden

#line 13 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.ForceRanges));

#line default
#line hidden

#line 14 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.SelectedJobs));

#line default
#line hidden

#line 15 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
   Write(Html.HiddenFor(m => m.Search));

#line default
#line hidden

#line 16 "..\..\Areas\Mfp\Views\Print\_Form.cshtml"
    }

#line default
#line hidden
        }
    }
}
#pragma warning restore 1591
