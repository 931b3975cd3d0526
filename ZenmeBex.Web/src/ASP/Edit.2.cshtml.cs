namespace ASP
{
    using i18n;
    using ZenmeBex.Web.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using RazorGenerator.Mvc;
    using System.Web.WebPages;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [PageVirtualPath("~/Views/Rule/Edit.cshtml")]
    public class _Views_Rule_Edit_cshtml : I18NWebViewPage<RuleWrapper>
    {
        string _e(string input)
        {
            return HttpUtility.JavaScriptStringEncode(__(input));
        }
        private string _js(object value)
        {
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }
        public string CreateEditor(string field)
        {
            return String.Format("{0} [op] [val]", _e(field));
        }
        public override void Execute()
        {
            WriteLiteral("\r\n");


  Layout = null;

  var jobTitle = _e("Job title");
  var pages =  _e("Number of pages");
  var consumption = _e("Current consumption");
  var estimate = _e("Job consumption estimate");
  var group = _e("User's group");


            WriteLiteral("\r\n\r\n<script>\r\n  var userCondition = EntityCondition(\'UserId\', \'");


        Write(_e("User"));

            WriteLiteral("\', \'");


                   Write(CreateEditor("User"));

            WriteLiteral("\', \'Username\');\r\n  var loginCondition = StringCondition(\'Login\', \'");


        Write(_e("Login"));

            WriteLiteral("\', \'");


                Write(CreateEditor("Login"));

            WriteLiteral("\');\r\n  var deptCondition = EntityCondition(\'DepartmentId\', \'");


        Write(_e("Department"));

            WriteLiteral("\', \'");


                   Write(CreateEditor("Department"));

            WriteLiteral("\', \'Department\');\r\n  var groupCondition = EntityCondition(\'GroupsId\', \'");


        Write(group);

            WriteLiteral("\', \'");


                  Write(CreateEditor("User's group"));

            WriteLiteral("\', \'Group\');\r\n  var deviceCondition = EntityCondition(\'DeviceId\', \'");


        Write(_e("Device"));

            WriteLiteral("\', \'");


                   Write(CreateEditor("Device"));

            WriteLiteral("\', \'Device\');\r\n  var jobCondition = StringCondition(\'JobTitle\', \'");


        Write(jobTitle);

            WriteLiteral("\', \'");


                  Write(CreateEditor("Job title"));

            WriteLiteral("\');\r\n  var consumptionCondition = ConsumptionCondition(\'Consumption\', \'");


        Write(consumption);

            WriteLiteral("\', \'");


                       Write(string.Format("{0} [property] [op] [val]", consumption));

            WriteLiteral("\');\r\n  var estimateCondition = ConsumptionCondition(\'Estimate\', \'");


        Write(estimate);

            WriteLiteral("\', \'");


                        Write(string.Format("{0} [property] [op] [val]", estimate));

            WriteLiteral("\');\r\n  var pagesCondition = PagesCondition(\'PagesNumber\', \'");


        Write(pages);

            WriteLiteral("\', \'");


                     Write(string.Format("{0} [format] [color] [op] [val]", pages));

            WriteLiteral("\');\r\n  var jobTypeOptions = { \'Copy\': \'");


        Write(_e("Copy"));

            WriteLiteral("\', \'Print\': \'");


                      Write(_e("Print"));

            WriteLiteral("\', \'Scan\': \'");


                     Write(_e("Scan"));

            WriteLiteral("\' };\r\n  var jobTypeCondition = EnumCondition(\'JobType\', \'");


        Write(_("JobType"));

            WriteLiteral("\', \'");


                     Write(CreateEditor("JobType"));

            WriteLiteral("\', jobTypeOptions);\r\n\r\n");



    List<string> conds = new List<string>(Model.AvailableConditions());
    List<string> usedConds = new List<string>();
    foreach (var condition in Model.RuleConditions)
    {
      var cond = condition.Javascript;
      conds.Remove(cond);
      usedConds.Add(cond);

      Write(Html.Raw(String.Format("{0}.Relation = '{1}';", cond, condition.RelationOr ? "||" : "&&")));
      Write(Html.Raw(String.Format("{0}.Operator = '{1}';", cond, _js(condition.Operator))));
      if (!string.IsNullOrEmpty(condition.Field1))
      {
        Write(Html.Raw(String.Format("{0}.Field1 = '{1}';", cond, _js(condition.Field1))));
      }

      if (!string.IsNullOrEmpty(condition.Field2))
      {
        Write(Html.Raw(String.Format("{0}.Field2 = '{1}';", cond, _js(condition.Field2))));
      }


      if (condition.Values != null)
      {
        Write(Html.Raw(String.Format("{0}.Values = {{ {1} }};",
          cond, String.Join(", ", condition.Values.Select(e => string.Format("'{0}': '{1}'", _js(e.Key), _js(e.Value)))))));
      }
      else
      {
        Write(Html.Raw(String.Format("{0}.Value = '{1}';", cond, _js(condition.Value))));
      }
    }

            WriteLiteral("\r\n\r\n  ");


        Write(Html.Raw(String.Format("var conditions = [{0}];", String.Join(", ", conds))));

            WriteLiteral("\r\n  ");


        Write(Html.Raw(String.Format("var usedConditions = [{0}];", String.Join(", ", usedConds))));

            WriteLiteral("\r\n\r\n  var forceBw = RuleAction(\'forceBw\', \"");


             Write(_e("Force Black&white"));

            WriteLiteral("\");\r\n  var forceDuplex = RuleAction(\'forceDuplex\', \"");


                Write(_e("Force Duplex"));

            WriteLiteral("\");\r\n  var rejectOperation = RuleAction(\'rejectOperation\', \"");


                   Write(_e("Reject operation"));

            WriteLiteral("\");\r\n  ");


     Write(Html.Raw(String.Format("var printAll = RuleAction('printAll', \"{0}\");", _e("Print all jobs"))));

            WriteLiteral("\r\n  ");


     Write(Html.Raw(String.Format("var redirectToDevice = EntityAction('redirectToDevice', \"{0}\", \"{0} [val]\", \"Device\");", _e("Redirect to device"))));

            WriteLiteral("\r\n  ");


     Write(Html.Raw(String.Format("var savePreview = EntityAction('savePreview', \"{0}\", \"{0} [val]\", \"Destination\");", _e("Save job preview to"))));

            WriteLiteral("\r\n  ");


     Write(Html.Raw(String.Format("var sendEmail = EmailAction('sendEmail', \"{0}\", \"{1}\");", _e("Send email notification"),
       _e("Send email notification with subject [subject] and body [body]"))));

            WriteLiteral("\r\n  ");


     Write(Html.Raw(String.Format("var sendEmail2 = EmailAction('sendEmail2', \"{0}\", \"{1}\");", _e("Send email notification to"),
        _e("Send email notification to [email] with subject [subject] and body [body]"))));

            WriteLiteral("\r\n");



    List<string> actions = new List<string>(Model.AvailableActions());
    List<string> usedActions = new List<string>();
    foreach (var action in Model.RuleActions)
    {
      var act = action.Javascript;
      actions.Remove(act);
      usedActions.Add(act);

      // Need to set static text and form fields for some actions
      switch (action.Id)
      {
        case ZenmeBex.Rules.Actions.RedirectToDevice:
          Write(Html.Raw(String.Format("redirectToDevice.EntityId = {0};", action.LongValue)));
          Write(Html.Raw(String.Format("redirectToDevice.EntityValue = '{0}';", _js(action.StringValue))));
          break;

        case ZenmeBex.Rules.Actions.SavePreview:
          Write(Html.Raw(String.Format("savePreview.EntityId = {0};", action.LongValue)));
          Write(Html.Raw(String.Format("savePreview.EntityValue = '{0}';", _js(action.StringValue))));
          break;

        case ZenmeBex.Rules.Actions.SendEmail:
          Write(Html.Raw(String.Format("sendEmail.Subject = '{0}';", _js(action.StringValue))));
          Write(Html.Raw(String.Format("sendEmail.Body = '{0}';", _js(action.StringValue2))));
          break;

        case ZenmeBex.Rules.Actions.SendEmail2:
          Write(Html.Raw(String.Format("sendEmail2.Subject = '{0}';", _js(action.StringValue))));
          Write(Html.Raw(String.Format("sendEmail2.Body = '{0}';", _js(action.StringValue2))));
          Write(Html.Raw(String.Format("sendEmail2.Email = '{0}';", _js(action.StringValue3))));
          break;
      }
    }
            WriteLiteral("\r\n  var actions = [");


        Write(Html.Raw(String.Join(", ", actions)));

            WriteLiteral("];\r\n  var usedActions = [");


            Write(Html.Raw(String.Join(", ", usedActions)));

            WriteLiteral("];\r\n</script>\r\n\r\n<div");


 WriteLiteral(" class=\"kt-portlet__body kt-margin-l-10 row\"");


              WriteLiteral(">\r\n\r\n  <div");


 WriteLiteral(" class=\"col-lg-4 pdl-0\"");


                      WriteLiteral(">\r\n    <fieldset");


 WriteLiteral(" id=\"conditions-rules\"");


                            WriteLiteral(">\r\n      <legend>");


                         Write(_("Conditions"));

            WriteLiteral("</legend>\r\n    </fieldset>\r\n    <hr />\r\n    <fieldset");


 WriteLiteral(" id=\"actions-rules\"");


                          WriteLiteral(">\r\n      <legend>");


                     Write(_("Actions"));

            WriteLiteral("</legend>\r\n    </fieldset>\r\n\r\n  </div>\r\n\r\n  <div");


 WriteLiteral(" class=\"col-lg-8\"");


                   WriteLiteral(">\r\n    <input");


 WriteLiteral(" type=\"hidden\"");


 WriteLiteral(" id=\"ruleId\"");


 WriteAttribute("value", Tuple.Create(" value=\"", 5811), Tuple.Create("\"", 5885)
            
            #line 138 "..\..\Views\Rule\Edit.cshtml"
, Tuple.Create(Tuple.Create("", 5819), Tuple.Create<System.Object, System.Int32>(String.IsNullOrEmpty(Model.Name) ? 0 : Model.Name.GetHashCode(), 5819), false)
            );

            WriteLiteral(" />\r\n    <input");


 WriteLiteral(" type=\"hidden\"");


 WriteLiteral(" id=\"context\"");


 WriteAttribute("value", Tuple.Create(" value=\"", 5928), Tuple.Create("\"", 5950)
            
            #line 139 "..\..\Views\Rule\Edit.cshtml"
, Tuple.Create(Tuple.Create("", 5936), Tuple.Create<System.Object, System.Int32>(Model.Context, 5936), false)
            );

            WriteLiteral(" />\r\n    <div");


 WriteLiteral(" class=\"form-group kt-form__group row mrb-05\"");


                           WriteLiteral(">\r\n      <label");


 WriteLiteral(" class=\"col-lg-2 col-form-label\"");


 WriteLiteral(" for=\"\"");


                                                 WriteLiteral(">");


                                                  Write(_("Title"));

            WriteLiteral("</label>\r\n      <div");


 WriteLiteral(" class=\"col-lg-9\"");


                         WriteLiteral(">\r\n        <input");


 WriteLiteral(" type=\"text\"");


 WriteLiteral(" id=\"ruleName\"");


 WriteLiteral(" class=\"form-control kt-input\"");


 WriteAttribute("value", Tuple.Create(" value=\"", 6185), Tuple.Create("\"", 6204)
            
            #line 142 "..\..\Views\Rule\Edit.cshtml"
, Tuple.Create(Tuple.Create("", 6193), Tuple.Create<System.Object, System.Int32>(Model.Name, 6193), false)
            );

            WriteLiteral(" required=\"required\"");


 WriteLiteral(" />\r\n        <div");


 WriteLiteral(" class=\"invalid-feedback\"");


                              WriteLiteral(">");


                                     Write(_("This field has to be filled."));

            WriteLiteral("</div>\r\n      </div>\r\n    </div>\r\n    <div");


 WriteLiteral(" id=\"ruleErrors\"");


                          WriteLiteral(" class=\"alert-error invalid-feedback\"");


                                                         WriteLiteral("></div>\r\n    <hr />\r\n    <div");


 WriteLiteral(" id=\"rule\"");


                     WriteLiteral(" class=\"typeahead\"");


                                 WriteLiteral(">\r\n      <fieldset");


 WriteLiteral(" id=\"fill-conditions\"");


                                 WriteLiteral(">\r\n        <legend>");


                           Write(_("Conditions"));

            WriteLiteral("</legend>\r\n      </fieldset>\r\n      <hr />\r\n      <fieldset");


 WriteLiteral(" id=\"fill-actions\"");


                              WriteLiteral(">\r\n        <legend>");


                         Write(_("Actions"));

            WriteLiteral("</legend>\r\n      </fieldset>\r\n    </div>\r\n  </div>\r\n</div>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
