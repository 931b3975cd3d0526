#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Dynamic;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using System.Web.Script.Services;
    using System.Web.Services;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    using ZenmeBex.Web.Helpers;
    
    #line 2 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    using i18n;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Print/PrintConfirmation.cshtml")]
    public class _Areas_Mfp_Views_Print_PrintConfirmation_cshtml : i18n.I18NWebViewPage<PrintConfirmationModel>
    {
        public override void Execute()
        {

#line 3 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
  
    ViewBag.Title = _("Print job confirmation");
    IHtmlString status = _("Printing is finnished...");

#line default
#line hidden
WriteLiteral("\r\n\r\n");


#line 9 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
Write(Html.Partial("_Form", Model.PrintViewModel));

#line default
#line hidden
WriteLiteral(";\r\n<div");

WriteLiteral(" id=\"header\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

#line 11 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
   Write(_("Your jobs have been sent to printer..."));

#line default
#line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"copyDetails\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"print-actions-vertical\"");

WriteLiteral(" class=\"print-actions\"");

WriteLiteral(">\r\n");

WriteLiteral("  ");

#line 15 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
   Write(Html.Button(true, true, "btn-Back", string.Format("submitBack('{0}')", Url.Action("Index")), __("Back")));

#line default
#line hidden
WriteLiteral("\r\n</div>\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 532), Tuple.Create("\"", 576)
, Tuple.Create(Tuple.Create("", 538), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/mfp/print.js")
, 538), false)
);

WriteLiteral("></script>\r\n<script>\r\n");

WriteLiteral("  ");

#line 21 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
Write(Html.Raw(string.Format("var userId = {0};", Model.UserId)));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

#line 22 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
Write(Html.Raw(string.Format("var deviceId = {0};", Model.DeviceId)));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("  ");

#line 23 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
Write(Html.Raw(string.Format("var timestamp = {0};", Model.Timestamp)));

#line default
#line hidden
WriteLiteral(@"
  var copies = {};
  var zeroLogCount = 0;

  function startJobChecking() {
    var xmlHttp = new XMLHttpRequest();
    xmlHttp.onreadystatechange = function () {
      var status = document.getElementById('copyDetails');
      if (xmlHttp.readyState == 4) {
        if (xmlHttp.status == 200) {
          var result = eval('(' + xmlHttp.responseText + ')');
          timestamp = result.timestamp;
          for (var i = 0; i < result.logs.length; i++) {
            zeroLogCount = 0;
            var log = result.logs[i];
            copies[""id"" + log.Id] = log.IntState;
            status.insertBefore(createInfo(log), status.firstChild);
          }
        }
        var printing = 0;
        for (var id in copies) {
          printing += copies[id] == 0 ? 1 : 0;
        }
        zeroLogCount = Math.min(zeroLogCount + 1, 15);
        if (printing == 0 && zeroLogCount > 5)
          status.insertBefore(document.createTextNode('");

#line 46 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
                                      Write(status);

#line default
#line hidden
WriteLiteral(@"'), status.firstChild);
        else
          setTimeout(startJobChecking, zeroLogCount * 1000);
      }
    };
    xmlHttp.open('GET', '");

#line 51 "..\..\Areas\Mfp\Views\Print\PrintConfirmation.cshtml"
                          Write(Url.Action("Logs", "Copy"));

#line default
#line hidden
WriteLiteral(@"?timestamp=' + timestamp + '&userId=' + userId + '&deviceId=' + deviceId, true);
    xmlHttp.withCredentials = true;
    xmlHttp.send();
  }
  
  function createInfo(log) {
    var infoDiv = document.createElement(""div"");
    infoDiv.setAttribute(""class"", ""info"");

    infoDiv.appendChild(createDiv(""column"", log.Time));
    infoDiv.appendChild(createDiv(""column"", log.State));
    infoDiv.appendChild(createDiv(""column title"", log.Title));
    if (log.IntState == 2)
      infoDiv.appendChild(createDiv(""error"", log.Error));
    return infoDiv;
  }
  
  function createDiv(css, text) {
    var div = document.createElement(""div"");
    div.setAttribute(""class"", css);
    div.appendChild(document.createTextNode(text));
    return div;
  }

  startJobChecking();
</script>");

        }
    }
}
#pragma warning restore 1591
