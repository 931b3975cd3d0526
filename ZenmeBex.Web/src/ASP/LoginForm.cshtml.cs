namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using ZenmeBex.Web.Areas.Mfp.Models;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Authentication/LoginForm.cshtml")]
    public class _Areas_Mfp_Views_Authentication_LoginForm_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.WebAuthenticationViewModel>
    {
        public _Areas_Mfp_Views_Authentication_LoginForm_cshtml()
        {
        }
        public override void Execute()
        {
ViewBag.Title = Model.Title;

            var pinVisible = Model.ShowPin ? string.Empty : "hide";
            var laPVisible = Model.ShowLaP ? string.Empty : "hide";

            var labelTrue = __("True");
            var labelFalse = __("False");

            var activeTrue = Model.PrintAll ? "button-active" : "button-inactive";
            var activeFalse = Model.PrintAll ? "button-inactive" : "button-active";
            
WriteLiteral("\r\n\r\n<script>\r\n  function toggle(value1) {\r\n    var printAllFalse = docume" +
"nt.getElementById(\'printAllFalse\');\r\n    var printAllTrue = document.getEleme" +
"ntById(\'printAllTrue\');\r\n\r\n    printAllFalse.className = value1 == \'False\'" +
" ? \'button-active\' : \'button-inactive\';\r\n    printAllTrue.className = value" +
"1 == \'True\' ? \'button-active\' : \'button-inactive\';\r\n\r\n    var input = docum" +
"ent.getElementById(\'printall\');\r\n    input.setAttribute(\'value\', value1);\r\n " +
" }\r\n</script>\r\n\r\n<h2>");

            Write(Model.Label);

WriteLiteral(@"</h2>

  <table id=""authentication"">
    <tr class=""");

            Write(pinVisible);

WriteLiteral("\">\r\n      <td class=\"label\">");

            Write(@_("PIN"));

WriteLiteral(":</td>\r\n      <td><input type=\"password\" id=\"pin\" name=\"pin\" value=\"\"></td>\r\n   " +
" </tr>\r\n    <tr class=\"");

            Write(laPVisible);

WriteLiteral("\">\r\n      <td class=\"label\">");

            Write(@_("Login"));

WriteLiteral(":</td>\r\n      <td><input type=\"text\" id=\"login\" name=\"login\"></td>\r\n    </tr>\r\n  " +
"  <tr class=\"");

            Write(laPVisible);

WriteLiteral("\">\r\n      <td class=\"label\">");

            Write(@_("Password"));

WriteLiteral(":</td>\r\n      <td><input type=\"password\" id=\"password\" name=\"password\"></td>\r\n  " +
"  </tr>\r\n    <tr>\r\n      <td class=\"label\">");

            Write(@_("Print all"));

WriteLiteral(@":</td>
      <td>
        <input type=""hidden"" id=""printall"" name=""printall"" value=""");

            Write(Model.PrintAll.ToString());

WriteLiteral("\"/>\r\n        <a href=\"#\" id=\"printAllFalse\" onclick=\"toggle(\'False\')\" class=\"");

            Write(activeFalse);

WriteLiteral("\">");

            Write(labelFalse);

WriteLiteral("</a>\r\n        <a href=\"#\" id=\"printAllTrue\" onclick=\"toggle(\'True\')\" class=\"");

            Write(activeTrue);

WriteLiteral("\">");

            Write(labelTrue);

WriteLiteral(@"</a>
      </td>
    </tr>
    <tr>
      <td></td>
      <td><a href=""#"" onclick=""sendLogin();"" class=""button"">");

            Write(@_("Sign in"));

WriteLiteral("</a></td>\r\n    </tr>\r\n  </table>\r\n\r\n<script>\r\n  function sendLogin() {\r\n   " +
" var pin = document.getElementById(\"pin\").value;\r\n    var login = document.get" +
"ElementById(\"login\").value;\r\n    var password = document.getElementById(\"pass" +
"word\").value;\r\n    var printall = document.getElementById(\"printall\").value;\r" +
"\n    var data = { PIN: pin, Login: login, Password: password, PrintAll: pri" +
"ntall };\r\n    var xmlHttp = new XMLHttpRequest();\r\n    xmlHttp.onreadystatec" +
"hange = function () {\r\n      var status = document.getElementById(\'serverSta" +
"tus\');\r\n      if (xmlHttp.readyState == 4) {\r\n        if (xmlHttp.status ==" +
" 200) {\r\n          window.close();\r\n        } else {\r\n          status.style" +
".background = \'red\';\r\n        }\r\n      } else {\r\n        status.style.back" +
"ground = \'yellow\';\r\n      }\r\n    };\r\n    xmlHttp.open(\'POST\', \'");

            Write(Url.Action(ViewBag.LoginAction, "Authentication"));

WriteLiteral(@"', true);
    xmlHttp.setRequestHeader('Content-Type', 'application/json');
    xmlHttp.withCredentials = true;
    xmlHttp.send(JSON.stringify(data));
  }
</script>


");

        }
    }
}
#pragma warning restore 1591
