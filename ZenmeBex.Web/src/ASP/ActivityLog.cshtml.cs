#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Gdpr/ActivityLog.cshtml")]
    public class _Views_Gdpr_ActivityLog_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Models.GdprViewModel>
    {
        public _Views_Gdpr_ActivityLog_cshtml()
        {
        }
        public override void Execute()
        {
 
Layout = null;

WriteLiteral("\r\n\r\n<h3>");
Write(_("Print jobs"));

WriteLiteral(" (");
                     Write(Model.Jobs.Count);

WriteLiteral(")</h3>\r\n<table");

WriteLiteral(" class=\"table-hover table-condensed\"");

WriteLiteral(">\r\n");

 
    foreach (var job in Model.Jobs)
    {

WriteLiteral("    <tr");

WriteLiteral(" style=\"border-bottom: 1px solid black; border-top: 1px solid black;\"");

WriteLiteral(">\r\n      <td");

WriteLiteral(" valign=\"top\"");

WriteLiteral(">");
              Write(job.Received);

WriteLiteral("</td>\r\n      <td");

WriteLiteral(" valign=\"top\"");

WriteLiteral(">");
              Write(_(job.State));

WriteLiteral("</td>\r\n      <td");

WriteLiteral(" valign=\"top\"");

WriteLiteral("><strong>");
                Write(job.Title);

WriteLiteral("</strong></td>\r\n      <td></td>\r\n    </tr>\r\n");

 
        foreach (var copy in Model.Copies.Where(e => e.Job.Id == job.Id))
        {

WriteLiteral("      <tr>\r\n        <td");

WriteLiteral(" valign=\"top\"");

WriteLiteral(">");
              Write(copy.Date);

WriteLiteral("</td>\r\n        <td");

WriteLiteral(" valign=\"top\"");

WriteLiteral(">");
              Write(copy.Type == ZenmeBex.Contracts.Enums.JobType.Copy ? _(copy.State.ToString()) : _("Processed"));

WriteLiteral("</td>\r\n        <td>\r\n");

 
            foreach (var accounting in copy.Accountings)
            {

              Write(Html.Raw(string.Format("{0}x {1} ({2}, {3}, {4})&nbsp;", accounting.Sheets, Html.Encode(accounting.Format), accounting.BlackwhiteImpression, accounting.ReducedColourImpression, accounting.StandardColourImpression)));

 
            }

WriteLiteral("          <br />\r\n");

WriteLiteral("          ");
              Write(_("Device"));

WriteLiteral(": ");
                        Write(copy.Device.Name);

WriteLiteral("\r\n");

 if (!String.IsNullOrEmpty(copy.Reason))
                {
                          WriteLiteral("<br />");
                          Write(_("Reason"));
                          WriteLiteral(": ");
                          Write(copy.Reason);
                
            }

WriteLiteral("        </td>\r\n        <td");

WriteLiteral(" valign=\"top\"");

WriteLiteral(">");
              Write(copy.Price);

WriteLiteral("</td>\r\n      </tr>\r\n");

 
        }
    }

WriteLiteral("</table>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
