using i18n;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Models;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Profile;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;

namespace ASP
{
[PageVirtualPath("~/Views/Group/_Form.cshtml")]
[GeneratedCode("RazorGenerator", "2.0.0.0")]
public class _Views_Group__Form_cshtml : I18NWebViewPage<GroupEditViewModel>
{
  public HelperResult Action(bool action)
  {
    return new HelperResult((Action<TextWriter>) (__razor_helper_writer => WebPageExecutingBase.WriteTo(__razor_helper_writer, (object) (action && this.Model.Group.Id != 1L ? this._("Deny") : this._("Allow")))));
  }

  public HelperResult Entity(string obj, long id, string title)
  {
    return new HelperResult((Action<TextWriter>) (__razor_helper_writer =>
    {
      string guid = Guid.NewGuid().ToString();
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) "  <div");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " class=\"entity input-group\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) ">\r\n    <input");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " type=\"hidden\"");
      this.WriteAttributeTo(__razor_helper_writer, "name", Tuple.Create<string, int>(" name=\"", 317), Tuple.Create<string, int>("\"", 342), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 324), Tuple.Create<string, int>("Group.", 324), true), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 330), Tuple.Create<object, int>((object) obj, 330), false), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 336), Tuple.Create<string, int>(".index", 336), true));
      this.WriteAttributeTo(__razor_helper_writer, "value", Tuple.Create<string, int>(" value=\"", 343), Tuple.Create<string, int>("\"", 355), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 351), Tuple.Create<object, int>((object) guid, 351), false));
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) ">\r\n    <input");
      this.WriteAttributeTo(__razor_helper_writer, "id", Tuple.Create<string, int>(" id=\"", 369), Tuple.Create<string, int>("\"", 397), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 374), Tuple.Create<string, int>("Group_", 374), true), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 380), Tuple.Create<object, int>((object) obj, 380), false), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 386), Tuple.Create<string, int>("_", 386), true), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 387), Tuple.Create<object, int>((object) guid, 387), false), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 393), Tuple.Create<string, int>("__Id", 393), true));
      this.WriteAttributeTo(__razor_helper_writer, "name", Tuple.Create<string, int>(" name=\"", 398), Tuple.Create<string, int>("\"", 428), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 405), Tuple.Create<string, int>("Group.", 405), true), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 411), Tuple.Create<object, int>((object) obj, 411), false), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 417), Tuple.Create<string, int>("[", 417), true), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 418), Tuple.Create<object, int>((object) guid, 418), false), Tuple.Create<Tuple<string, int>, Tuple<string, int>, bool>(Tuple.Create<string, int>("", 424), Tuple.Create<string, int>("].Id", 424), true));
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " type=\"hidden\"");
      this.WriteAttributeTo(__razor_helper_writer, "value", Tuple.Create<string, int>(" value=\"", 443), Tuple.Create<string, int>("\"", 454), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 451), Tuple.Create<object, int>((object) id, 451), false));
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) ">\r\n    <input");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " type=\"text\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " class=\"form-control\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " disabled");
      this.WriteAttributeTo(__razor_helper_writer, "value", Tuple.Create<string, int>(" value=\"", 510), Tuple.Create<string, int>("\"", 524), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 518), Tuple.Create<object, int>((object) title, 518), false));
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) ">\r\n    <div");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " class=\"input-group-append\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) ">\r\n      <button");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " class=\"btn btn-danger btn-icon delEntity hidden\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " type=\"button\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) "><i");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) " class=\"la la-trash\"");
      WebPageExecutingBase.WriteLiteralTo(__razor_helper_writer, (object) "></i></button>\r\n    </div>\r\n  </div>\r\n");
    }));
  }

  public override void Execute()
  {
    this.WriteLiteral((object) "\r\n");
    this.WriteLiteral((object) "\r\n\r\n");
    this.Write((object) System.Web.Mvc.Html.ValidationExtensions.ValidationSummary(this.Html, true));
    this.WriteLiteral((object) "\r\n\r\n<fieldset>\r\n  <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group row mrb-0\"");
    this.WriteLiteral((object) ">\r\n    <div");
    this.WriteLiteral((object) " class=\"form-group row col-lg-6\"");
    this.WriteLiteral((object) ">\r\n      <label");
    this.WriteLiteral((object) " class=\"col-lg-4 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Name"));
    this.WriteLiteral((object) "</label>\r\n      <div");
    this.WriteLiteral((object) " class=\"col-lg-8\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Html.TextBoxFor<GroupEditViewModel, string>((Expression<Func<GroupEditViewModel, string>>) (model => model.Group.Name), (object) new
    {
      @class = "form-control kt-input",
      required = "required"
    }));
    this.WriteLiteral((object) "</div>\r\n    </div>\r\n    <div");
    this.WriteLiteral((object) " class=\"form-group row col-lg-6\"");
    this.WriteLiteral((object) ">\r\n      <label");
    this.WriteLiteral((object) " class=\"col-lg-4 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Description"));
    this.WriteLiteral((object) "</label>\r\n      <div");
    this.WriteLiteral((object) " class=\"col-lg-8\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Html.TextAreaFor<GroupEditViewModel, string>((Expression<Func<GroupEditViewModel, string>>) (model => model.Group.Description), (object) new
    {
      @class = "form-control autoresizeTextarea",
      rows = "1"
    }));
    this.WriteLiteral((object) "</div>\r\n    </div>\r\n  </div>\r\n  <div");
    this.WriteLiteral((object) " class=\"kt-separator kt-separator--md kt-separator--dashed kt-margin-t-15\"");
    this.WriteLiteral((object) "></div>\r\n  <ul");
    this.WriteLiteral((object) " class=\"nav nav-tabs  kt-tabs-line kt-tabs-line--2x kt-tabs-line--info\"");
    this.WriteLiteral((object) " role=\"tablist\"");
    this.WriteLiteral((object) ">\r\n    <li");
    this.WriteLiteral((object) " class=\"nav-item kt-tabs__item\"");
    this.WriteLiteral((object) "><a");
    this.WriteLiteral((object) " href=\"#aclTab\"");
    this.WriteLiteral((object) " class=\"active nav-link kt-tabs__link\"");
    this.WriteLiteral((object) " data-toggle=\"tab\"");
    this.WriteLiteral((object) " role=\"tab\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Access rights"));
    this.WriteLiteral((object) "</a></li>\r\n");
    if (this.Model.Group.Id != 1L && string.IsNullOrEmpty(this.Model.Group.Dn))
    {
      this.WriteLiteral((object) "      <li");
      this.WriteLiteral((object) " class=\"nav-item kt-tabs__item\"");
      this.WriteLiteral((object) "><a");
      this.WriteLiteral((object) " href=\"#membersTab\"");
      this.WriteLiteral((object) " class=\"nav-link kt-tabs__link\"");
      this.WriteLiteral((object) " data-toggle=\"tab\"");
      this.WriteLiteral((object) " role=\"tab\"");
      this.WriteLiteral((object) ">");
      this.Write((object) this._("Members"));
      this.WriteLiteral((object) "</a></li>\r\n");
    }
    this.WriteLiteral((object) "    <li");
    this.WriteLiteral((object) " class=\"nav-item kt-tabs__item\"");
    this.WriteLiteral((object) "><a");
    this.WriteLiteral((object) " href=\"#flowsTab\"");
    this.WriteLiteral((object) " class=\"nav-link kt-tabs__link\"");
    this.WriteLiteral((object) " data-toggle=\"tab\"");
    this.WriteLiteral((object) " role=\"tab\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Scan workflows"));
    this.WriteLiteral((object) "</a></li>\r\n    <li");
    this.WriteLiteral((object) " class=\"nav-item kt-tabs__item\"");
    this.WriteLiteral((object) "><a");
    this.WriteLiteral((object) " href=\"#connectorsTab\"");
    this.WriteLiteral((object) " class=\"nav-link kt-tabs__link\"");
    this.WriteLiteral((object) " data-toggle=\"tab\"");
    this.WriteLiteral((object) " role=\"tab\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Print connectors"));
    this.WriteLiteral((object) "</a></li>\r\n    <li");
    this.WriteLiteral((object) " class=\"nav-item kt-tabs__item\"");
    this.WriteLiteral((object) "><a");
    this.WriteLiteral((object) " href=\"#projectsTab\"");
    this.WriteLiteral((object) " class=\"nav-link kt-tabs__link\"");
    this.WriteLiteral((object) " data-toggle=\"tab\"");
    this.WriteLiteral((object) " role=\"tab\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Projects"));
    this.WriteLiteral((object) "</a></li>\r\n  </ul>\r\n\r\n  <div");
    this.WriteLiteral((object) " class=\"tab-content\"");
    this.WriteLiteral((object) ">\r\n\r\n    <div");
    this.WriteLiteral((object) " class=\"tab-pane active\"");
    this.WriteLiteral((object) " id=\"aclTab\"");
    this.WriteLiteral((object) " role=\"tabpanel\"");
    this.WriteLiteral((object) ">\r\n\r\n      <div");
    this.WriteLiteral((object) " class=\"row\"");
    this.WriteLiteral((object) ">\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-6\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group row\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " class=\"col-lg-3 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Web interface"));
    this.WriteLiteral((object) "</label>\r\n            <div");
    this.WriteLiteral((object) " class=\"col-lg-9\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Html.DropDownListFor<GroupEditViewModel, WebInterface>((Expression<Func<GroupEditViewModel, WebInterface>>) (model => model.Group.Interface), ((IEnumerable<string>) Enum.GetNames(typeof (WebInterface))).Select<string, SelectListItem>((Func<string, SelectListItem>) (e => new SelectListItem()
    {
      Value = e,
      Text = this.__(e),
      Selected = e == this.Model.Group.Interface.ToString()
    })), (object) new
    {
      @class = "form-control kt-bootstrap-select kt_selectpicker"
    }));
    this.WriteLiteral((object) "</div>\r\n          </div>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-6\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group kt--padding-left-10\"");
    this.WriteLiteral((object) ">\r\n            <div");
    this.WriteLiteral((object) " class=\"\"");
    this.WriteLiteral((object) ">\r\n              <label");
    this.WriteLiteral((object) " class=\"control-label font-weight-bold kt--padding-bottom-10\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Device operations"));
    this.WriteLiteral((object) "</label>\r\n            </div>\r\n            <div");
    this.WriteLiteral((object) " class=\"row kt--padding-left-10\"");
    this.WriteLiteral((object) ">\r\n              <label");
    this.WriteLiteral((object) " class=\"col-lg-5 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Action(this.Model.AllowCopy));
    this.WriteLiteral((object) " ");
    this.Write((object) this._("copying"));
    this.WriteLiteral((object) "</label>\r\n              <div");
    this.WriteLiteral((object) " class=\"col-lg-7\"");
    this.WriteLiteral((object) ">\r\n                <span");
    this.WriteLiteral((object) " class=\"kt-switch kt-switch--icon kt-switch--info kt-switch--outline\"");
    this.WriteLiteral((object) ">\r\n                  <label>\r\n");
    this.WriteLiteral((object) "                    ");
    this.Write((object) this.Html.CheckBoxFor<GroupEditViewModel>((Expression<Func<GroupEditViewModel, bool>>) (model => model.Copy)));
    this.WriteLiteral((object) "<span></span>\r\n                  </label>\r\n                </span>\r\n              </div>\r\n            </div>\r\n            <div");
    this.WriteLiteral((object) " class=\"row kt--padding-left-10\"");
    this.WriteLiteral((object) ">\r\n              <label");
    this.WriteLiteral((object) " class=\"col-lg-5 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Action(this.Model.AllowPrint));
    this.WriteLiteral((object) " ");
    this.Write((object) this._("printing"));
    this.WriteLiteral((object) "</label>\r\n              <div");
    this.WriteLiteral((object) " class=\"col-lg-7\"");
    this.WriteLiteral((object) ">\r\n                <span");
    this.WriteLiteral((object) " class=\"kt-switch kt-switch--icon kt-switch--info kt-switch--outline\"");
    this.WriteLiteral((object) ">\r\n                  <label>\r\n");
    this.WriteLiteral((object) "                    ");
    this.Write((object) this.Html.CheckBoxFor<GroupEditViewModel>((Expression<Func<GroupEditViewModel, bool>>) (model => model.Print)));
    this.WriteLiteral((object) "<span></span>\r\n                  </label>\r\n                </span>\r\n              </div>\r\n            </div>\r\n            <div");
    this.WriteLiteral((object) " class=\"row kt--padding-left-10\"");
    this.WriteLiteral((object) ">\r\n              <label");
    this.WriteLiteral((object) " class=\"col-lg-5 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Action(this.Model.AllowScan));
    this.WriteLiteral((object) " ");
    this.Write((object) this._("scanning"));
    this.WriteLiteral((object) "</label>\r\n              <div");
    this.WriteLiteral((object) " class=\"col-lg-7\"");
    this.WriteLiteral((object) ">\r\n                <span");
    this.WriteLiteral((object) " class=\"kt-switch kt-switch--icon kt-switch--info kt-switch--outline\"");
    this.WriteLiteral((object) ">\r\n                  <label>\r\n");
    this.WriteLiteral((object) "                    ");
    this.Write((object) this.Html.CheckBoxFor<GroupEditViewModel>((Expression<Func<GroupEditViewModel, bool>>) (model => model.Scan)));
    this.WriteLiteral((object) "<span></span>\r\n                  </label>\r\n                </span>\r\n              </div>\r\n            </div>\r\n            <div");
    this.WriteLiteral((object) " class=\"row kt--padding-left-10\"");
    this.WriteLiteral((object) ">\r\n              <label");
    this.WriteLiteral((object) " class=\"col-lg-5 col-form-label\"");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this.Action(this.Model.AllowColor));
    this.WriteLiteral((object) " ");
    this.Write((object) this._("usage of color"));
    this.WriteLiteral((object) "</label>\r\n              <div");
    this.WriteLiteral((object) " class=\"col-lg-7\"");
    this.WriteLiteral((object) ">\r\n                <span");
    this.WriteLiteral((object) " class=\"kt-switch kt-switch--icon kt-switch--info kt-switch--outline\"");
    this.WriteLiteral((object) ">\r\n                  <label>\r\n");
    this.WriteLiteral((object) "                    ");
    this.Write((object) this.Html.CheckBoxFor<GroupEditViewModel>((Expression<Func<GroupEditViewModel, bool>>) (model => model.Color)));
    this.WriteLiteral((object) "<span></span>\r\n                  </label>\r\n                </span>\r\n              </div>\r\n            </div>\r\n          </div>\r\n        </div>\r\n      </div>\r\n\r\n    </div>\r\n\r\n");
    if (this.Model.Group.Id != 1L && string.IsNullOrEmpty(this.Model.Group.Dn))
    {
      this.WriteLiteral((object) "      <div");
      this.WriteLiteral((object) " class=\"tab-pane\"");
      this.WriteLiteral((object) " id=\"membersTab\"");
      this.WriteLiteral((object) " role=\"tabpanel\"");
      this.WriteLiteral((object) ">\r\n\r\n        <div");
      this.WriteLiteral((object) " class=\"row\"");
      this.WriteLiteral((object) ">\r\n          <div");
      this.WriteLiteral((object) " class=\"col-lg-6\"");
      this.WriteLiteral((object) ">\r\n            <div");
      this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
      this.WriteLiteral((object) ">\r\n              <label");
      this.WriteLiteral((object) " class=\"col-form-label\"");
      this.WriteLiteral((object) " for=\"\"");
      this.WriteLiteral((object) ">");
      this.Write((object) this._("Departments"));
      this.WriteLiteral((object) "</label>\r\n              <div");
      this.WriteLiteral((object) " class=\"typeahead\"");
      this.WriteLiteral((object) "><input");
      this.WriteLiteral((object) " type=\"text\"");
      this.WriteLiteral((object) " id=\"department\"");
      this.WriteLiteral((object) " class=\"form-control kt-input\"");
      this.WriteLiteral((object) " /></div>\r\n            </div>\r\n            <div");
      this.WriteLiteral((object) " id=\"fill-dep\"");
      this.WriteLiteral((object) " class=\"form-group kt-form__group pdt-0\"");
      this.WriteLiteral((object) ">\r\n");
      foreach (Department department in (IEnumerable<Department>) this.Model.Group.Departments)
        this.Write((object) this.Entity("Departments", department.Id, department.Title + (department.Active ? "" : " (" + this.__("Deleted") + ")")));
      this.WriteLiteral((object) "            </div>\r\n          </div>\r\n          <div");
      this.WriteLiteral((object) " class=\"col-lg-6\"");
      this.WriteLiteral((object) ">\r\n            <div");
      this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
      this.WriteLiteral((object) ">\r\n              <label");
      this.WriteLiteral((object) " class=\"col-form-label\"");
      this.WriteLiteral((object) " for=\"\"");
      this.WriteLiteral((object) ">");
      this.Write((object) this._("Users"));
      this.WriteLiteral((object) "</label>\r\n              <div");
      this.WriteLiteral((object) " class=\"typeahead\"");
      this.WriteLiteral((object) "><input");
      this.WriteLiteral((object) " type=\"text\"");
      this.WriteLiteral((object) " id=\"users\"");
      this.WriteLiteral((object) " class=\"form-control kt-input\"");
      this.WriteLiteral((object) " /></div>\r\n            </div>\r\n            <div");
      this.WriteLiteral((object) " id=\"fill-user\"");
      this.WriteLiteral((object) " class=\"form-group kt-form__group pdt-0\"");
      this.WriteLiteral((object) ">\r\n");
      foreach (User user in (IEnumerable<User>) this.Model.Group.Users)
        this.Write((object) this.Entity("Users", user.Id, user.UserNameDepartment + (user.DeletedAt.HasValue ? " (" + this.__("Deleted") + ")" : "")));
      this.WriteLiteral((object) "            </div>\r\n          </div>\r\n        </div>\r\n      </div>\r\n");
    }
    this.WriteLiteral((object) "\r\n    <div");
    this.WriteLiteral((object) " class=\"tab-pane\"");
    this.WriteLiteral((object) " id=\"flowsTab\"");
    this.WriteLiteral((object) " role=\"tabpanel\"");
    this.WriteLiteral((object) ">\r\n      <div");
    this.WriteLiteral((object) " class=\"row\"");
    this.WriteLiteral((object) ">\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-5\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Enabled"));
    this.WriteLiteral((object) "</label>\r\n            <select");
    this.WriteLiteral((object) " multiple=\"multiple\"");
    this.WriteLiteral((object) " class=\"area-switch-sellect form-control kt-input\"");
    this.WriteLiteral((object) " id=\"area-l-1\"");
    this.WriteLiteral((object) " name=\"allowedFlows\"");
    this.WriteLiteral((object) " size=\"10\"");
    this.WriteLiteral((object) " style=\"min-height: 402px;\"");
    this.WriteLiteral((object) ">\r\n");
    foreach (RelationState relationState in this.Model.FlowsToEnable())
    {
      this.WriteLiteral((object) "                <option");
      this.WriteAttribute("value", Tuple.Create<string, int>(" value=\"", 7240), Tuple.Create<string, int>("\"", 7256), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 7248), Tuple.Create<object, int>((object) relationState.Id, 7248), false));
      this.WriteLiteral((object) ">");
      this.Write((object) relationState.Title);
      this.WriteLiteral((object) "</option>\r\n");
    }
    this.WriteLiteral((object) "            </select>\r\n          </div>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-2 ver-flex-auto-center\"");
    this.WriteLiteral((object) ">\r\n          <button");
    this.WriteLiteral((object) " type=\"button\"");
    this.WriteLiteral((object) " data-arid=\"1\"");
    this.WriteLiteral((object) " class=\"move-left btn btn-info btn-madmin btn-icon btn-pill btn-air\"");
    this.WriteLiteral((object) "><span><i");
    this.WriteLiteral((object) " class=\"la la-angle-double-left\"");
    this.WriteLiteral((object) "></i><span></span></span></button>&nbsp;&nbsp;\r\n          <button");
    this.WriteLiteral((object) " type=\"button\"");
    this.WriteLiteral((object) " data-arid=\"1\"");
    this.WriteLiteral((object) " class=\"move-right btn btn-info btn-madmin btn-icon btn-pill btn-air\"");
    this.WriteLiteral((object) "><span><i");
    this.WriteLiteral((object) " class=\"la la-angle-double-right\"");
    this.WriteLiteral((object) "></i><span></span></span></button>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-5\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Disabled"));
    this.WriteLiteral((object) "</label>\r\n            <select");
    this.WriteLiteral((object) " multiple=\"multiple\"");
    this.WriteLiteral((object) " class=\"area-switch-sellect form-control kt-input\"");
    this.WriteLiteral((object) " id=\"area-r-1\"");
    this.WriteLiteral((object) " name=\"disabledFlows\"");
    this.WriteLiteral((object) " size=\"10\"");
    this.WriteLiteral((object) " style=\"min-height: 402px;\"");
    this.WriteLiteral((object) ">\r\n");
    foreach (RelationState relationState in this.Model.FlowsToDisable())
    {
      this.WriteLiteral((object) "                <option");
      this.WriteAttribute("value", Tuple.Create<string, int>(" value=\"", 8215), Tuple.Create<string, int>("\"", 8231), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 8223), Tuple.Create<object, int>((object) relationState.Id, 8223), false));
      this.WriteLiteral((object) ">");
      this.Write((object) relationState.Title);
      this.WriteLiteral((object) "</option>\r\n");
    }
    this.WriteLiteral((object) "            </select>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n\r\n    <div");
    this.WriteLiteral((object) " class=\"tab-pane\"");
    this.WriteLiteral((object) " id=\"connectorsTab\"");
    this.WriteLiteral((object) " role=\"tabpanel\"");
    this.WriteLiteral((object) ">\r\n      <div");
    this.WriteLiteral((object) " class=\"row\"");
    this.WriteLiteral((object) ">\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-5\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Enabled"));
    this.WriteLiteral((object) "</label>\r\n            <select");
    this.WriteLiteral((object) " multiple=\"multiple\"");
    this.WriteLiteral((object) " class=\"area-switch-sellect form-control kt-input\"");
    this.WriteLiteral((object) " id=\"area-l-2\"");
    this.WriteLiteral((object) " name=\"allowedConnectors\"");
    this.WriteLiteral((object) " size=\"10\"");
    this.WriteLiteral((object) " style=\"min-height: 402px;\"");
    this.WriteLiteral((object) ">\r\n");
    foreach (RelationState relationState in this.Model.ConnectorsToEnable())
    {
      this.WriteLiteral((object) "                <option");
      this.WriteAttribute("value", Tuple.Create<string, int>(" value=\"", 8855), Tuple.Create<string, int>("\"", 8876), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 8863), Tuple.Create<object, int>((object) relationState.Id, 8863), false));
      this.WriteLiteral((object) ">");
      this.Write((object) relationState.Title);
      this.WriteLiteral((object) "</option>\r\n");
    }
    this.WriteLiteral((object) "            </select>\r\n          </div>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-2 ver-flex-auto-center\"");
    this.WriteLiteral((object) ">\r\n          <button");
    this.WriteLiteral((object) " type=\"button\"");
    this.WriteLiteral((object) " data-arid=\"2\"");
    this.WriteLiteral((object) " class=\"move-left btn btn-info btn-madmin btn-icon btn-pill btn-air\"");
    this.WriteLiteral((object) "><span><i");
    this.WriteLiteral((object) " class=\"la la-angle-double-left\"");
    this.WriteLiteral((object) "></i><span></span></span></button>&nbsp;&nbsp;\r\n          <button");
    this.WriteLiteral((object) " type=\"button\"");
    this.WriteLiteral((object) " data-arid=\"2\"");
    this.WriteLiteral((object) " class=\"move-right btn btn-info btn-madmin btn-icon btn-pill btn-air\"");
    this.WriteLiteral((object) "><span><i");
    this.WriteLiteral((object) " class=\"la la-angle-double-right\"");
    this.WriteLiteral((object) "></i><span></span></span></button>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-5\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Disabled"));
    this.WriteLiteral((object) "</label>\r\n            <select");
    this.WriteLiteral((object) " multiple=\"multiple\"");
    this.WriteLiteral((object) " class=\"area-switch-sellect form-control kt-input\"");
    this.WriteLiteral((object) " id=\"area-r-2\"");
    this.WriteLiteral((object) " name=\"disabledConnectors\"");
    this.WriteLiteral((object) " size=\"10\"");
    this.WriteLiteral((object) " style=\"min-height: 402px;\"");
    this.WriteLiteral((object) ">\r\n");
    foreach (RelationState relationState in this.Model.ConnectorsToDisable())
    {
      this.WriteLiteral((object) "                <option");
      this.WriteAttribute("value", Tuple.Create<string, int>(" value=\"", 9855), Tuple.Create<string, int>("\"", 9876), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 9863), Tuple.Create<object, int>((object) relationState.Id, 9863), false));
      this.WriteLiteral((object) ">");
      this.Write((object) relationState.Title);
      this.WriteLiteral((object) "</option>\r\n");
    }
    this.WriteLiteral((object) "            </select>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n\r\n    <div");
    this.WriteLiteral((object) " class=\"tab-pane\"");
    this.WriteLiteral((object) " id=\"projectsTab\"");
    this.WriteLiteral((object) " role=\"tabpanel\"");
    this.WriteLiteral((object) ">\r\n      <div");
    this.WriteLiteral((object) " class=\"row\"");
    this.WriteLiteral((object) ">\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-5\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Enabled"));
    this.WriteLiteral((object) "</label>\r\n            <select");
    this.WriteLiteral((object) " multiple=\"multiple\"");
    this.WriteLiteral((object) " class=\"area-switch-sellect form-control kt-input\"");
    this.WriteLiteral((object) " id=\"area-l-3\"");
    this.WriteLiteral((object) " name=\"allowedProjects\"");
    this.WriteLiteral((object) " size=\"10\"");
    this.WriteLiteral((object) " style=\"min-height: 402px;\"");
    this.WriteLiteral((object) ">\r\n");
    foreach (RelationState relationState in this.Model.ProjectsToEnable())
    {
      this.WriteLiteral((object) "                <option");
      this.WriteAttribute("value", Tuple.Create<string, int>(" value=\"", 10497), Tuple.Create<string, int>("\"", 10516), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 10505), Tuple.Create<object, int>((object) relationState.Id, 10505), false));
      this.WriteLiteral((object) ">");
      this.Write((object) relationState.Title);
      this.WriteLiteral((object) "</option>\r\n");
    }
    this.WriteLiteral((object) "            </select>\r\n          </div>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-2 ver-flex-auto-center\"");
    this.WriteLiteral((object) ">\r\n          <button");
    this.WriteLiteral((object) " type=\"button\"");
    this.WriteLiteral((object) " data-arid=\"3\"");
    this.WriteLiteral((object) " class=\"move-left btn btn-info btn-madmin btn-icon btn-pill btn-air\"");
    this.WriteLiteral((object) "><span><i");
    this.WriteLiteral((object) " class=\"la la-angle-double-left\"");
    this.WriteLiteral((object) "></i><span></span></span></button>&nbsp;&nbsp;\r\n          <button");
    this.WriteLiteral((object) " type=\"button\"");
    this.WriteLiteral((object) " data-arid=\"3\"");
    this.WriteLiteral((object) " class=\"move-right btn btn-info btn-madmin btn-icon btn-pill btn-air\"");
    this.WriteLiteral((object) "><span><i");
    this.WriteLiteral((object) " class=\"la la-angle-double-right\"");
    this.WriteLiteral((object) "></i><span></span></span></button>\r\n        </div>\r\n        <div");
    this.WriteLiteral((object) " class=\"col-lg-5\"");
    this.WriteLiteral((object) ">\r\n          <div");
    this.WriteLiteral((object) " class=\"form-group kt-form__group\"");
    this.WriteLiteral((object) ">\r\n            <label");
    this.WriteLiteral((object) " for=\"\"");
    this.WriteLiteral((object) ">");
    this.Write((object) this._("Disabled"));
    this.WriteLiteral((object) "</label>\r\n            <select");
    this.WriteLiteral((object) " multiple=\"multiple\"");
    this.WriteLiteral((object) " class=\"area-switch-sellect form-control kt-input\"");
    this.WriteLiteral((object) " id=\"area-r-3\"");
    this.WriteLiteral((object) " name=\"disabledProjects\"");
    this.WriteLiteral((object) " size=\"10\"");
    this.WriteLiteral((object) " style=\"min-height: 402px;\"");
    this.WriteLiteral((object) ">\r\n");
    foreach (RelationState relationState in this.Model.ProjectsToDisable())
    {
      this.WriteLiteral((object) "                <option");
      this.WriteAttribute("value", Tuple.Create<string, int>(" value=\"", 11487), Tuple.Create<string, int>("\"", 11506), Tuple.Create<Tuple<string, int>, Tuple<object, int>, bool>(Tuple.Create<string, int>("", 11495), Tuple.Create<object, int>((object) relationState.Id, 11495), false));
      this.WriteLiteral((object) ">");
      this.Write((object) relationState.Title);
      this.WriteLiteral((object) "</option>\r\n");
    }
    this.WriteLiteral((object) "            </select>\r\n          </div>\r\n        </div>\r\n      </div>\r\n    </div>\r\n\r\n  </div>\r\n\r\n</fieldset>\r\n\r\n");
  }
}
}
