using System.CodeDom.Compiler;
using System.Web.WebPages;
using i18n;

namespace ASP
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Enums/HewlettPackard.cshtml")]
    public class _Views_Enums_HewlettPackard_cshtml : I18NWebViewPage<object>
    {
        public _Views_Enums_HewlettPackard_cshtml()
        {
        }

        public override void Execute()
        {
            Write(_("Print and scan application by ZenmeBex"));
        }
    }
}
