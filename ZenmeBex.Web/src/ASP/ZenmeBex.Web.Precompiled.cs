namespace ASP
{
	using System;
	using System.IO;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.Mvc.Ajax;
	using System.Web.Mvc.Html;
	using System.Web.Routing;
	using System.Web.Security;
	using System.Web.UI;
	
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/DeviceMonitoring/_Condition.cshtml")]
    public class _Views_DeviceMonitoring__Condition_cshtml : i18n.I18NWebViewPage
    <ZenmeBex.Contracts.Entities.DeviceCondition>
    {
        public System.Web.WebPages.HelperResult StatusIcon(ZenmeBex.Contracts.Enums.DeviceState state){
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
            string symbolClass;
            switch (state)
            {
                case ZenmeBex.Contracts.Enums.DeviceState.Ok:
                    symbolClass = "success";
                    break;
                case ZenmeBex.Contracts.Enums.DeviceState.Warning:
                    symbolClass = "warning";
                    break;
                case ZenmeBex.Contracts.Enums.DeviceState.Critical:
                    symbolClass = "danger";
                    break;
                case ZenmeBex.Contracts.Enums.DeviceState.Down:
                    symbolClass = "danger";
                    break;
                default:
                    symbolClass = "brand";
                    break;
            }

            
            __razor_helper_writer.Write("  <span>\r\n    <span");

WriteAttributeTo(__razor_helper_writer, "class", Tuple.Create(" class=\"", 446), Tuple.Create("\"", 510)
            
            #line 24 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
, Tuple.Create(Tuple.Create("", 454), Tuple.Create("kt-badge", 454), true)
, Tuple.Create(Tuple.Create(" ", 462), Tuple.Create("kt-badge--", 463), true)
, Tuple.Create(Tuple.Create("", 473), Tuple.Create<System.Object, System.Int32>(symbolClass
            
            #line default
            #line hidden
, 473), false)
, Tuple.Create(Tuple.Create(" ", 478), Tuple.Create("kt-badge--inline", 479), true)
, Tuple.Create(Tuple.Create(" ", 495), Tuple.Create("kt-badge--pill", 496), true)
);

__razor_helper_writer.Write(">");

            
            #line 24 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
                                                                                                
             WriteTo(__razor_helper_writer, _(state));

            
            #line default
            #line hidden
            __razor_helper_writer.Write("</span>\r\n  </span>\r\n");

            });

        }
        public _Views_DeviceMonitoring__Condition_cshtml()
        {
        }
        public override void Execute()
{

WriteLiteral("\r\n\r\n");


            
            #line 20 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
  
    Layout = null;

            
            #line default
            #line hidden


WriteLiteral("\r\n\r\n<td>");


            
            #line 27 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(Model.Device.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");


            
            #line 28 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(Model.Device.Model);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");


            
            #line 29 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(Model.Device.Location);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");


            
            #line 30 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(Model.Device.Ip);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");


            
            #line 31 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(StatusIcon(Model.State));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>");


            
            #line 32 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(Model.LastCheck.ToString("g"));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n<td>\r\n  <a");

WriteLiteral(" href=\"#deviceModal\"");

WriteLiteral(" data-toggle=\"modal\"");

WriteLiteral(" class=\"btn btn-outline-info btn-circle btn-icon itemInfoBtn\"");

WriteLiteral(" data-id=\"");


            
            #line 34 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
                                   Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-name=\"");


            
            #line 34 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
                                             Write(Model.Device.Name);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 905), Tuple.Create("\"", 923)
            
            #line 34 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
                        , Tuple.Create(Tuple.Create("", 913), Tuple.Create<System.Object, System.Int32>(_("Info")
            
            #line default
            #line hidden
, 913), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"la la-info\"");

WriteLiteral("></i></a>&nbsp;\r\n");


WriteLiteral("  ");


            
            #line 37 "..\..\Views\DeviceMonitoring\_Condition.cshtml"
Write(ZenmeBex.Web.Helpers.HtmlHelpers.AwesomeActionLink(Ajax, "refresh", "Refresh", new { id = Model.Id }, new AjaxOptions
       {
           HttpMethod = "POST",
           OnFailure = "handleAjaxError",
           OnBegin = "$(this).hide()",
           OnSuccess = "refreshDatatable"
       }, "btn btn-outline-warning btn-circle btn-icon", __("Refresh")));

            
            #line default
            #line hidden
WriteLiteral("\r\n</td>\r\n\r\n<script>\r\n  function disable(par) {\r\n    alert(par);\r\n    par.delete();\r\n  }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591

namespace ASP
{
	
	using System;
	using System.IO;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.Mvc.Ajax;
	using System.Web.Mvc.Html;
	using System.Web.Routing;
	using System.Web.Security;
	using System.Web.UI;
	
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/DeviceMonitorNotification/Create.cshtml")]
    public class _Views_DeviceMonitorNotification_Create_cshtml : i18n.I18NWebViewPage
    <ZenmeBex.Web.Models.NotificationViewModel>
    {
        public _Views_DeviceMonitorNotification_Create_cshtml()
        {
        }
        public override void Execute()
{

WriteLiteral("\r\n\r\n");


            
            #line 5 "..\..\Views\DeviceMonitorNotification\Create.cshtml"
  
    Layout = null;

            
            #line default
            #line hidden



            
            #line 9 "..\..\Views\DeviceMonitorNotification\Create.cshtml"
     using (Ajax.BeginForm("Create", "DeviceMonitorNotification", null, new AjaxOptions
    {
        OnFailure = "handleAjaxError",
        OnSuccess = "processResult"
    }, new { @class="kt-form kt-form--state"}))
    {
        

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\DeviceMonitorNotification\Create.cshtml"
   Write(Html.Partial("_Form", Model));

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\DeviceMonitorNotification\Create.cshtml"
                                     
    }

            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\DeviceMonitorNotification\Create.cshtml"
     
}
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/DeviceMonitorNotification/Edit.cshtml")]
    public class _Views_DeviceMonitorNotification_Edit_cshtml : i18n.I18NWebViewPage
    <ZenmeBex.Web.Models.NotificationViewModel>
    {
        public _Views_DeviceMonitorNotification_Edit_cshtml()
        {
        }
        public override void Execute()
{

WriteLiteral("\r\n\r\n");


            
            #line 5 "..\..\Views\DeviceMonitorNotification\Edit.cshtml"
  
    Layout = null;

            
            #line default
            #line hidden



            
            #line 9 "..\..\Views\DeviceMonitorNotification\Edit.cshtml"
     using (Ajax.BeginForm("Edit", "DeviceMonitorNotification", null, new AjaxOptions
    {
        OnFailure = "handleAjaxError",
        OnSuccess = "processResult"
    }, new { @class="kt-form kt-form--state"}))
    {
        

            
            #line default
            #line hidden

            
            #line 17 "..\..\Views\DeviceMonitorNotification\Edit.cshtml"
   Write(Html.HiddenFor(model => model.Id));

            
            #line default
            #line hidden

            
            #line 18 "..\..\Views\DeviceMonitorNotification\Edit.cshtml"
   Write(Html.Partial("_Form", Model));

            
            #line default
            #line hidden

            
            #line 19 "..\..\Views\DeviceMonitorNotification\Edit.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
