#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    #line 2 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
            using ZenmeBex.Contracts;
    
    #line default
    #line hidden
    #line 3 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
            using ZenmeBex.Rules;
    
    #line default
    #line hidden
    #line 4 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
            using ZenmeBex.Web.Areas.Mfp.Controllers;
    
    #line default
    #line hidden
    #line 5 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
            using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    #line 6 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
            using ZenmeBex.Web.Models;
    
    #line default
    #line hidden
    #line 8 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
    
    #line default
    #line hidden
    #line 9 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Storage/PrintConfirmation.cshtml")]
    public class _Areas_Mfp_Views_Storage_PrintConfirmation_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.StorageViewModel>
    {
#line hidden

        public _Areas_Mfp_Views_Storage_PrintConfirmation_cshtml()
        {
        }
        public override void Execute()
        {
#line 11 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
  
    ViewBag.Title = @_("Print job confirmation");

#line default
#line hidden
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
#line 16 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
Write(Html.Partial("_Form", Model));

#line default
#line hidden
            WriteLiteral(";\r\n<div");
            WriteLiteral(" id=\"header\"");
            WriteLiteral(">\r\n");
            WriteLiteral("  ");
#line 18 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
Write(@_("Your jobs have been sent to printer..."));

#line default
#line hidden
            WriteLiteral("\r\n</div>\r\n\r\n<div");
            WriteLiteral(" id=\"detail\"");
            WriteLiteral("></div>\r\n\r\n<div");
            WriteLiteral(" id=\"print-actions-vertical\"");
            WriteLiteral(" class=\"print-actions\"");
            WriteLiteral(">\r\n");
            WriteLiteral("  ");
#line 22 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.Button(Html, true, true, "btn-Back", String.Format("submitBack('{0}')", Url.Action("Index")), __("Back")));

#line default
#line hidden
            WriteLiteral("\r\n</div>\r\n<script");
            WriteAttribute("src", Tuple.Create(" src=\"", 461), Tuple.Create("\"", 505)
            
            #line 24 "..\..\Areas\Mfp\Views\Storage\PrintConfirmation.cshtml"
, Tuple.Create(Tuple.Create("", 467), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/print.js")
            
            #line default
            #line hidden
, 467), false)
);
            WriteLiteral("></script>");
        }
    }
}
#pragma warning restore 1591
