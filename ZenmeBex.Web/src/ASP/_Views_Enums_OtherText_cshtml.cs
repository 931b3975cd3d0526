using System.CodeDom.Compiler;
using System.Web.WebPages;
using i18n;

namespace ASP
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Enums/OtherText.cshtml")]
    public class _Views_Enums_OtherText_cshtml : I18NWebViewPage<object>
    {
        public _Views_Enums_OtherText_cshtml()
        {
        }

        public override void Execute()
        {
            WriteLiteral("<!-- scan flow nastaveni -->\r\n");
            Write(_("Resolution"));
            WriteLiteral("\r\n  ");
            Write(_("Small"));
            WriteLiteral("\r\n  ");
            Write(_("Medium"));
            WriteLiteral("\r\n  ");
            Write(_("Large"));
            WriteLiteral("\r\n");
            Write(_("Sides"));
            WriteLiteral("\r\n  ");
            Write(_("Simplex"));
            WriteLiteral("\r\n  ");
            Write(_("Duplex"));
            WriteLiteral("\r\n");
            Write(_("Color"));
            WriteLiteral("\r\n  ");
            Write(_("Full color"));
            WriteLiteral("\r\n  ");
            Write(_("One color"));
            WriteLiteral("\r\n  ");
            Write(_("Grayscale"));
            WriteLiteral("\r\n");
            Write(_("InputMediaSize"));
            WriteLiteral("\r\n  ");
            Write(_("Automatic"));
            WriteLiteral("\r\n");
            Write(_("Separate scan"));
            WriteLiteral("\r\n\r\n<!-- datove typy -->\r\n");
            Write(_("True"));
            WriteLiteral("\r\n");
            Write(_("False"));
            WriteLiteral("\r\n");
            Write(_("Yes"));
            WriteLiteral("\r\n");
            Write(_("No"));
            WriteLiteral("\r\n\r\n");
        }
    }
}
