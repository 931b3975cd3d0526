namespace ASP
{
    using ZenmeBex.Ipp;
    using ZenmeBex.Web.Areas.Mfp.Models;
    using ZenmeBex.Web.Helpers;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using i18n;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    [PageVirtualPathAttribute("~/Areas/Mfp/Views/Print/ForceButtons.cshtml")]
    public class _Areas_Mfp_Views_Print_ForceButtons_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.HomePrintViewModel>
#line hidden
    {
        
        #line 46 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"

#line default
#line hidden
        public System.Web.WebPages.HelperResult ColorButton(ZenmeBex.Ipp.ColorOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {



PrinterCapabilities capabilities = (PrinterCapabilities)Session["capabilities"];
if ((id == ColorOption.NotSelected) || capabilities.ColorOptions.Contains(id)) {
                  WriteTo(__razor_helper_writer, Html.Button(true, Model.ForceColor == id, "cBtn" + id.ToString(), "changeColor('" + id.ToString() +"')", __(id.ToString())));
}
            });

        }
        
        #line 52 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"


#line default
#line hidden
        public System.Web.WebPages.HelperResult SideButton(ZenmeBex.Ipp.SidesOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {



PrinterCapabilities capabilities = (PrinterCapabilities)Session["capabilities"];
if ((id == SidesOption.NotSelected) || capabilities.SideOptions.Contains(id)) {
                  WriteTo(__razor_helper_writer, Html.Button(true, Model.ForceSides == id, "sBtn" + id.ToString(), "changeSides('" + id.ToString() + "')", __(id.ToString())));
}
            });

        }
        
        #line 58 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"


#line default
#line hidden
        public System.Web.WebPages.HelperResult FinishingButton(ZenmeBex.Ipp.FinishingOption id) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {


    PrinterCapabilities capabilities = (PrinterCapabilities)Session["capabilities"];
    if ((id == FinishingOption.None) || capabilities.FinishingOptions.Contains(id)) {
                      WriteTo(__razor_helper_writer, Html.Button(true, Model.Finishing == id, "fBtn" + id.ToString(), "changeFinishing('" + id.ToString() + "')", __(id.ToString())));
    }
            });              
        }
        
        #line 66 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"

        
        #line default
        #line hidden
        
        public override void Execute()
        {



    
        #line 49 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Layout = null;

    
    #line default
    #line hidden
    
    #line 50 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
 PrinterCapabilities capabilities = (PrinterCapabilities)Session["capabilities"];
int fo = capabilities.FinishingOptions.Count;
decimal maxCol = fo > 0?Math.Ceiling(fo / 4.0m):0;
decimal maxPos = fo > 0?Math.Ceiling(fo / maxCol):0;

    
    #line default
    #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n<div");

WriteLiteral(" id=\"color-options\"");

WriteLiteral(" class=\"popup-options-vertical print-actions popup-options-vertical-1\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

            
            #line 63 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(ColorButton(ZenmeBex.Ipp.ColorOption.NotSelected));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 64 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(ColorButton(ZenmeBex.Ipp.ColorOption.Monochrome));

            
            #line default
            #line hidden
WriteLiteral("\r\n  <!--");

            
            #line 65 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
        Write(ColorButton(ZenmeBex.Ipp.ColorOption.Color));

            
            #line default
            #line hidden
WriteLiteral("-->\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"sides-options\"");

WriteLiteral(" class=\"popup-options-vertical print-actions popup-options-vertical-1\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

            
            #line 74 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(SideButton(ZenmeBex.Ipp.SidesOption.NotSelected));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 75 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(SideButton(ZenmeBex.Ipp.SidesOption.OneSided));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 76 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(SideButton(ZenmeBex.Ipp.SidesOption.TwoSidedLongEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 77 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(SideButton(ZenmeBex.Ipp.SidesOption.TwoSidedShortEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"finishing-options\"");

WriteLiteral(" class=\"popup-options-vertical print-actions popup-options-vertical-");

            
            #line 80 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
                                                                           Write(maxCol);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" style=\"top: ");

            
            #line 80 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
                                                                                         Write((4 - maxPos) * 90);

            
            #line default
            #line hidden
WriteLiteral("px\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

            
            #line 81 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.None));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 82 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.Punch));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 83 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.Staple));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 84 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.Fold));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 85 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.Bind));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

Write(FinishingButton(FinishingOption.BookletMaker));

WriteLiteral("\r\n  \r\n");

WriteLiteral("  ");

            
            #line 87 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.Trim));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 88 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.Any));

            
            #line default
            #line hidden
WriteLiteral(" \r\n");

WriteLiteral("  ");

            
            #line 89 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.CoverBack));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 90 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.CoverFront));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 91 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.CoverNone));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 92 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(FinishingButton(FinishingOption.CoverBoth));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"print-actions-vertical\"");

WriteLiteral(" class=\"print-actions\"");

WriteLiteral(">\r\n");

            
            #line 95 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
    if (Model.JobDetail != null) {

            
            #line default
            #line hidden
            
            #line 96 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(Html.Button(true, true, "btn-Delete", String.Format("submitSingleJob('{0}', {1})", Url.Action("Delete"), Model.JobDetail.Id), __("Delete")));

            
            #line default
            #line hidden
            
            #line 97 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(capabilities.CanModifyColor, Model.ForceColor != 0, "btn-ForceColor", "showColors()", __("Black&white")));

            
            #line default
            #line hidden
            
            #line 98 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(capabilities.CanModifySides, Model.ForceSides != 0, "btn-ForceSides", "showSides()", __("Duplex")));

            
            #line default
            #line hidden
            
            #line 99 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(capabilities.CanModifyFinishing
                ? Html.Button(capabilities.CanModifyFinishing, Model.Finishing != 0, "btn-Finishing", "showFinishing()", __("Finishing"))
                : Html.Button(true, true, "btn-Back", String.Format("submitBack('{0}')", Url.Action("Index")), __("Back")));

            
            #line default
            #line hidden
            
            #line 101 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(true, true, "btn-Print", String.Format("submitSingleJob('{0}', {1})", Url.Action("Print"), Model.JobDetail.Id), __("Print")));

            
            #line default
            #line hidden
            
            #line 102 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
    } else {

            
            #line default
            #line hidden
            
            #line 103 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
Write(Html.Button(true, false, "btn-Delete", String.Format("submitFormForJobs('{0}')", Url.Action("Delete")), __("Delete")));

            
            #line default
            #line hidden
            
            #line 104 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(capabilities.CanModifyColor, Model.ForceColor != 0, "btn-ForceColor", "showColors()", __("Black&white")));

            
            #line default
            #line hidden
            
            #line 105 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(capabilities.CanModifySides, Model.ForceSides != 0, "btn-ForceSides", "showSides()", __("Duplex")));

            
            #line default
            #line hidden
            
            #line 106 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(true, false, "btn-Print", String.Format("submitFormForJobs('{0}')", Url.Action("Print")), String.Format("{0} (0)", __("Print"))));

            
            #line default
            #line hidden
            
            #line 107 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
   Write(Html.Button(true, Model.Jobs.Count > 0, "btn-PrintAll", String.Format("submitForm('{0}')", Url.Action("PrintAll")), __("Print All")));

            
            #line default
            #line hidden
            
            #line 108 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 110 "..\..\Areas\Mfp\Views\Print\ForceButtons.cshtml"


        }
    }
}
#pragma warning restore 1591
