using System.CodeDom.Compiler;
using System.Web.WebPages;
using i18n;

namespace ASP
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Enums/RuleBasedText.cshtml")]
    public class _Views_Enums_RuleBasedText_cshtml : I18NWebViewPage<object>
    {
        public _Views_Enums_RuleBasedText_cshtml()
        {
        }

        public override void Execute()
        {
            Write(_("JobType"));
            WriteLiteral("\r\n");
            Write(_("JobTitle"));
            WriteLiteral("\r\n");
            Write(_("ColorPages"));
            WriteLiteral("\r\n");
            Write(_("BwPages"));
        }
    }
}
