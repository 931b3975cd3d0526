#pragma warning disable 1591

namespace ASP
{
    using ZenmeBex.Contracts;
    using ZenmeBex.Web.Models;
    using RazorGenerator.Mvc;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.UI;
    using System.Web.WebPages;


    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Report/Index.cshtml")]
    public partial class _Views_Report_Index_cshtml : i18n.I18NWebViewPage<ReportIndexViewModel>
    {
        public _Views_Report_Index_cshtml()
        {
        }

        private string FormatDay(AccObj x, string pattern)
        {
            return x.Date.Date.ToString(pattern);
        }

        private void WriteDeviceFormats(TextWriter writer, AccObj dev)
        {
            foreach (var c in Model.devicesData.Where(d => d.DeviceId == dev.DeviceId))
            {
                WriteFormatLine(writer, c);
            }
        }

        private void WriteLocationFormats(TextWriter writer, AccObj loc)
        {
            foreach (var c in Model.locationsData.Where(l => l.Location == loc.Location))
            {
                WriteFormatLine(writer, c);
            }
        }

        private void WriteProjectFormats(TextWriter writer, AccObj proje)
        {
            foreach (var c in Model.projectData.Where(p => p.Project == proje.Project))
            {
                WriteFormatLine(writer, c);
            }
        }

        private void WriteFormatLine(TextWriter writer, AccObj c)
        {
            WriteTo(writer, Html.Raw("<span class='kt-font-bold'>" + c.Format + ":</span> " + __("Black & White") + ":&nbsp;" + c.Bw + "&nbsp;&nbsp;" + __("Color") + ":&nbsp;"
                               + c.Reduced +  "&nbsp;&nbsp;" +  __("FullColor") + ":&nbsp;" + c.Standard  + "<br>"));
        }
    }
}
#pragma warning restore 1591
