namespace ASP
{
    using ZenmeBex.Web;
    using ZenmeBex.Web.Areas.Mfp;
    using ZenmeBex.Web.Areas.Mfp.Models;
    using ZenmeBex.Web.Controllers;
    using ZenmeBex.Web.Helpers;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Storage/ForceButtons.cshtml")]
    public class _Areas_Mfp_Views_Storage_ForceButtons_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.StorageViewModel>
    {
        public System.Web.WebPages.HelperResult ColorButton(ZenmeBex.Ipp.ColorOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                ZenmeBex.Ipp.PrinterCapabilities printerCapabilities = (ZenmeBex.Ipp.PrinterCapabilities)Session["capabilities"];
                if (id == ZenmeBex.Ipp.ColorOption.Unknown || printerCapabilities.ColorOptions.Contains(id))
                {
#line 15 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
            WriteTo(__razor_helper_writer, Html.Button(true, Model.ForceColor == id, "cBtn" + id.ToString(), "changeColor('" + id.ToString() + "')", __(id.ToString())));

#line default
#line hidden
}

});

}
        public System.Web.WebPages.HelperResult SideButton(ZenmeBex.Ipp.SidesOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                ZenmeBex.Ipp.PrinterCapabilities printerCapabilities = (ZenmeBex.Ipp.PrinterCapabilities)Session["capabilities"];
                if (id == ZenmeBex.Ipp.SidesOption.Unknown || printerCapabilities.SideOptions.Contains(id))
                {
#line 20 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
            WriteTo(__razor_helper_writer, Html.Button(true, Model.ForceSides == id, "sBtn" + id.ToString(), "changeSides('" + id.ToString() + "')", __(id.ToString())));

#line default
#line hidden
}

});

}
        public System.Web.WebPages.HelperResult FinishingButton(ZenmeBex.Ipp.FinishingOption id)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                ZenmeBex.Ipp.PrinterCapabilities printerCapabilities = (ZenmeBex.Ipp.PrinterCapabilities)Session["capabilities"];
                if (id == ZenmeBex.Ipp.FinishingOption.Unknown || printerCapabilities.FinishingOptions.Contains(id))
                {
#line 25 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
            WriteTo(__razor_helper_writer, Html.Button(true, Model.Finishing == id, "fBtn" + id.ToString(), "changeFinishing('" + id.ToString() + "')", __(id.ToString())));

#line default
#line hidden
}

});

}
#pragma warning disable 1591

        public override void Execute()
        {
WriteLiteral("\r\n\r\n");

  
    Layout = null;

    ZenmeBex.Ipp.PrinterCapabilities capabilities = (ZenmeBex.Ipp.PrinterCapabilities)Session["capabilities"];

                                                                                                         
    int finishingOptions = capabilities.FinishingOptions.Count;
    decimal finRows = finishingOptions > 0 ? Math.Ceiling(finishingOptions / 4.0m) : 0;
    decimal finCols = finishingOptions > 0 ? Math.Ceiling(finishingOptions / finRows) : 0;


WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n<div");

WriteLiteral(" id=\"color-options\"");

WriteLiteral(" class=\"popup-options-vertical print-actions popup-options-vertical-1\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

            
            #line 34 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(ColorButton(ZenmeBex.Ipp.ColorOption.Unknown));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 35 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(ColorButton(ZenmeBex.Ipp.ColorOption.Black));

            
            #line default
            #line hidden
WriteLiteral("\r\n  <!--");

            
            #line 36 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(ColorButton(ZenmeBex.Ipp.ColorOption.Color));

            
            #line default
            #line hidden
WriteLiteral("-->\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"sides-options\"");

WriteLiteral(" class=\"popup-options-vertical print-actions popup-options-vertical-1\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

            
            #line 41 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(SideButton(ZenmeBex.Ipp.SidesOption.Unknown));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 42 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(SideButton(ZenmeBex.Ipp.SidesOption.OneSided));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 43 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(SideButton(ZenmeBex.Ipp.SidesOption.TwoSidedLongEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 44 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(SideButton(ZenmeBex.Ipp.SidesOption.TwoSidedShortEdge));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"finishing-options\"");

WriteAttribute("class", Tuple.Create(" class=\"", 1790), Tuple.Create("\"", 1866)
           , Tuple.Create(Tuple.Create("", 1798), Tuple.Create("popup-options-vertical", 1798), true)
           , Tuple.Create(Tuple.Create(" ", 1820), Tuple.Create("print-actions", 1821), true)
           , Tuple.Create(Tuple.Create(" ", 1834), Tuple.Create("popup-options-vertical-", 1835), true)
           , Tuple.Create(Tuple.Create("", 1858), Tuple.Create<System.Object, System.Int32>(finRows, 1858), false)
);

WriteAttribute("style", Tuple.Create(" style=\"", 1867), Tuple.Create("\"", 1896)
           , Tuple.Create(Tuple.Create("", 1875), Tuple.Create("top:", 1875), true)
           , Tuple.Create(Tuple.Create(" ", 1879), Tuple.Create<System.Object, System.Int32>(((4 - finCols) * 90), 1880), false)
           , Tuple.Create(Tuple.Create("", 1894), Tuple.Create("px", 1894), true)
);

WriteLiteral(">\r\n");

WriteLiteral("  ");

            
            #line 49 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.Unknown));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 50 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.Staple));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 51 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.PunchRound));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 52 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.PunchLeft));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 53 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.PunchRight));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 54 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.SaddleStitch));

            
            #line default
            #line hidden
WriteLiteral("\r\n  \r\n");

WriteLiteral("  ");

            
            #line 56 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.FoldSingle));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 57 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.FoldDouble));

            
            #line default
            #line hidden
WriteLiteral(" \r\n");

WriteLiteral("  ");

            
            #line 58 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.BookBooklet));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 59 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.HoleTop));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 60 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.BindGluing));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 61 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
       Write(FinishingButton(ZenmeBex.Ipp.FinishingOption.BindTape));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"print-actions-vertical\"");

WriteLiteral(" class=\"print-actions\"");

WriteLiteral(">\r\n  <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"btn-Delete\"");

WriteLiteral(" />\r\n");

WriteLiteral("  ");

            
            #line 67 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
   Write(Html.Button(false, false, "btn-DeleteX", "", ""));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 68 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
   Write(Html.Button(capabilities.CanModifyColor, Model.ForceColor != ZenmeBex.Ipp.ColorOption.Unknown, "btn-ForceColor", "showColors()", __("Black&white")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 69 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
   Write(Html.Button(capabilities.CanModifySides, Model.ForceSides != ZenmeBex.Ipp.SidesOption.Unknown, "btn-ForceSides", "showSides()", __("Duplex")));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

            
            #line 70 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
   Write(capabilities.CanModifyFinishing ? Html.Button(capabilities.CanModifyFinishing, Model.Finishing != ZenmeBex.Ipp.FinishingOption.Unknown, "btn-Finishing", "showFinishing()", __("Finishing")) : Html.Button(true, true, "btn-Back", string.Format("submitBack('{0}')", Url.Action("Index")), __("Back")));

            
            #line default
            #line hidden
WriteLiteral("\r\n  \r\n");

            
            #line 72 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
    bool singledJob = Model.JobDetail != null;
    string printUrl = singledJob ?
        string.Format("printSingleJob('{0}', '{1}')", Url.Action("Print"), Model.JobDetail.Id) :
        string.Format("submitFormForJobs('{0}')", Url.Action("Print"));
    string printLabel = singledJob ?
        __("Print") :
        string.Format("{0} (0)", __("Print"));

            
            #line default
            #line hidden
            
            #line 76 "..\..\Areas\Mfp\Views\Storage\ForceButtons.cshtml"
   Write(Html.Button(true, singledJob, "btn-Print", printUrl, printLabel));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n");

        }
    }
}
