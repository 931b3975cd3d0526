using System.CodeDom.Compiler;
using System.Web.WebPages;
using i18n;

namespace ASP
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Enums/KonicaMinolta.cshtml")]
    public class _Views_Enums_KonicaMinolta_cshtml : I18NWebViewPage<object>
    {
        public _Views_Enums_KonicaMinolta_cshtml()
        {
        }

        public override void Execute()
        {
            Write(_("ZenmeBex Print"));
            WriteLiteral("\r\n");
            Write(_("ZenmeBex: Files"));
            WriteLiteral("\n");
            Write(_("ZenmeBex: File Details"));
            WriteLiteral("\n");
            Write(_("Your jobs were sent to printer!"));
            WriteLiteral("\n");
            Write(_("Title"));
            WriteLiteral("\n");
            Write(_("Received"));
            WriteLiteral("\n");
            Write(_("Pdl"));
            WriteLiteral("\n");
            Write(_("Waiting"));
            WriteLiteral("\n");
            Write(_("Printed"));
            WriteLiteral("\n");
            Write(_("Info"));
            WriteLiteral("\n");
            Write(_("Please fill parameters"));
            WriteLiteral("\n");
            Write(_("Parameters"));
            WriteLiteral("\n");
            Write(_("Please, choose your scanning workflow.."));
            WriteLiteral("\n");
            Write(_("Card assignment is not available!"));
            WriteLiteral("\n");
            Write(_("Card assignment"));
            WriteLiteral("\n");
            Write(_("Enter your credentials"));
            WriteLiteral("\n");
            Write(_("Login error\\Unknown card!"));
            WriteLiteral("\n");
            Write(_("Login error\\Please check your credentials!"));
            WriteLiteral("\n");
            Write(_("Login error\\Missing required information!"));
            WriteLiteral("\n");
            Write(_("Please fill this parameter:"));
            WriteLiteral("\n\n");

            Write(_("Card usage"));
            WriteLiteral("\n");
            Write(_("Please use your card"));
            WriteLiteral("\n\n");

            Write(_("User name"));
            WriteLiteral("\r\n");
            Write(_("Print all"));
            WriteLiteral("\r\n");
            Write(_("Enter your username"));
            WriteLiteral("\r\n");
            Write(_("Enter your password"));
            WriteLiteral("\r\n");
            Write(_("Enter your PIN"));
            WriteLiteral("\r\n");
            Write(_("Print waiting jobs?"));
            WriteLiteral("\r\n");
        }
    }
}
