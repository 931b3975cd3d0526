/*
 * Turns a rule edited in the web form into a workflow Rule whose condition and actions are CodeDom
 * trees evaluated against a rule context object, which they reach through this. CreateRule maps
 * each form condition to a method call or a comparison on that object and folds the conditions
 * left to right with And or Or. It then maps each form action to a property assignment or a
 * SendEmail call. The remaining private helpers build the small CodeDom nodes that these steps
 * share.
 */
using System;
using System.CodeDom;
using System.Workflow.Activities.Rules;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ipp;
using ZenmeBex.Rules;
using ZenmeBex.Web.Models;
using Action = ZenmeBex.Web.Models.Action;

namespace ZenmeBex.Web.Helpers
{
    public class RuleEncoder
    {
        /// <summary>
        /// The new rule is always Active, and an empty condition list leaves its Expression null.
        /// Conditions are joined in list order with no precedence: for A, then B with "&amp;&amp;",
        /// then C with "||", the result is (A &amp;&amp; B) || C. The first condition's Relation is
        /// never read, and any Relation other than "&amp;&amp;" means Or.
        /// </summary>
        public static Rule CreateRule(RuleEditViewModel model)
        {
            Rule rule = new Rule();
            rule.Name = model.Name;
            rule.Active = true;

            CodeExpression conds = null;

            foreach (Condition cond in model.Conditions)
            {
                CodeExpression condition = null;
                switch (cond.Identifier)
                {
                    // Id fields test whether the context's entity property is among the selected
                    // ids.
                    case Field.UserId:
                    case Field.DeviceId:
                    case Field.JobFileId:
                    case Field.JobTypeId:
                        condition = CreateEntityExpression(cond);
                        break;
                    // Builds this.Login.<method>(value), where the string operator picks the
                    // method.
                    case Field.Login:
                        condition = new CodeMethodInvokeExpression
                        {
                            Method = new CodeMethodReferenceExpression(ThisProperty("Login"), CreateMethodForString(cond.Operator)),
                            Parameters = { Primitive(cond.Value) }
                        };
                        break;
                    // Same as Login, but calls the method on this.Job.Title.
                    case Field.JobTitle:
                        condition = new CodeMethodInvokeExpression
                        {
                            Method = new CodeMethodReferenceExpression(InnerProperty(ThisProperty("Job"), "Title"), CreateMethodForString(cond.Operator)),
                            Parameters = { Primitive(cond.Value) }
                        };
                        break;
                    // Builds this.Pages(Field1, Field2) compared with the value; Int32.Parse
                    // throws when the value is not a whole number.
                    case Field.PagesNumber:
                        condition = new CodeBinaryOperatorExpression
                        {
                            Left = ThisMethod("Pages", Primitive(cond.Field1), Primitive(cond.Field2)),
                            Operator = CreateBinaryOperatorForNumber(cond.Operator),
                            Right = Primitive(Int32.Parse(cond.Value))
                        };
                        break;
                    // Example: GreaterThan with the value 100 gives
                    // this.CurrentConsumption(Field1) > 100. Decimal.Parse uses the current
                    // culture and throws on invalid text; Estimate is built the same way.
                    case Field.Consumption:
                        condition = new CodeBinaryOperatorExpression
                        {
                            Left = ThisMethod("CurrentConsumption", Primitive(cond.Field1)),
                            Operator = CreateBinaryOperatorForNumber(cond.Operator),
                            Right = Primitive(Decimal.Parse(cond.Value))
                        };
                        break;
                    case Field.Estimate:
                        condition = new CodeBinaryOperatorExpression
                        {
                            Left = ThisMethod("EstimateConsumption", Primitive(cond.Field1)),
                            Operator = CreateBinaryOperatorForNumber(cond.Operator),
                            Right = Primitive(Decimal.Parse(cond.Value))
                        };
                        break;
                    case Field.JobType:
                        // Enum.Parse throws when the value is not a JobType name. Not wraps
                        // the test as (JobType == value) == false.
                        CodeExpression ce = Equals(ThisProperty("JobType"), EnumField((JobType)Enum.Parse(typeof(JobType), cond.Value)));
                        if (cond.Operator == Operator.Not)
                        {
                            ce = Equals(ce, Primitive(false));
                        }
                        condition = ce;
                        break;
                    // An unknown field aborts the whole rule build, so no partial rule is
                    // returned.
                    default:
                        throw new NotImplementedException("Unknown condition!");
                }

                if (conds != null)
                {
                    // The new condition becomes the right operand, so all earlier conditions stay
                    // grouped on the left.
                    condition = cond.Relation == "&&" ? And(conds, condition) : Or(conds, condition);
                }

                conds = condition;
            }

            rule.Condition = new RuleExpressionCondition
            {
                Expression = conds
            };

            // Actions are added to ThenActions in the form's order.
            foreach (Action action in model.Actions)
            {
                rule.ThenActions.Add(CreateAction(action));
            }

            return rule;
        }

        private static CodeExpression CreateEntityExpression(Condition cond)
        {
            var invoke = new CodeMethodInvokeExpression();
            // Is means IsOneOf, and every other operator means IsNotOneOf. Each selected id
            // becomes one argument.
            string method = cond.Operator == Operator.Is ? "IsOneOf" : "IsNotOneOf";
            invoke.Method = new CodeMethodReferenceExpression(ThisProperty(CreateEntityName(cond.Identifier)), method);

            foreach (long id in cond.Entities)
            {
                invoke.Parameters.Add(Primitive(id));
            }

            return invoke;
        }

        /// <summary>
        /// Drops every "Id" from the field name to get the property name, so DeviceId becomes
        /// Device and JobFileId becomes JobFile.
        /// </summary>
        private static string CreateEntityName(Field identifier)
        {
            return identifier.ToString().Replace("Id", String.Empty);
        }

        private static string CreateMethodForString(Operator oper)
        {
            // Matches maps to the member Match, and any operator not listed maps to Equals.
            switch (oper)
            {
                case Operator.Contains:
                    return "Contains";
                case Operator.StartsWith:
                    return "StartsWith";
                case Operator.Matches:
                    return "Match";
                default:
                    return "Equals";
            }
        }

        /// <summary>
        /// Only GreaterOrEqual, GreaterThan and LessThan have their own mapping; any other operator
        /// gives value equality.
        /// </summary>
        private static CodeBinaryOperatorType CreateBinaryOperatorForNumber(Operator oper)
        {
            switch (oper)
            {
                case Operator.GreaterOrEqual:
                    return CodeBinaryOperatorType.GreaterThanOrEqual;
                case Operator.GreaterThan:
                    return CodeBinaryOperatorType.GreaterThan;
                case Operator.LessThan:
                    return CodeBinaryOperatorType.LessThan;
                default:
                    return CodeBinaryOperatorType.ValueEquality;
            }
        }

        /// <summary>
        /// Most actions assign a value to a property of the context. The two SendEmail actions
        /// instead call this.SendEmail with two or three string values, and any unknown action
        /// throws.
        /// </summary>
        private static RuleAction CreateAction(Action action)
        {
            var rule = new RuleStatementAction();
            var assign = new CodeAssignStatement();

            switch (action.Identifier)
            {
                case Actions.ForceBw:
                    assign.Left = InnerProperty(ThisProperty("PrintOptions"), "Color");
                    // The color action always sets Monochrome, and the sides action below always
                    // sets TwoSidedLongEdge, whatever the action's values.
                    assign.Right = EnumField(ColorOption.Monochrome);
                    break;
                case Actions.ForceDuplex:
                    assign.Left = InnerProperty(ThisProperty("PrintOptions"), "Sides");
                    assign.Right = EnumField(SidesOption.TwoSidedLongEdge);
                    break;
                case Actions.RejectOperation:
                    assign.Left = ThisProperty("Reject");
                    assign.Right = Primitive(true);
                    break;
                case Actions.PrintAll:
                    assign.Left = ThisProperty("PrintAll");
                    assign.Right = Primitive(true);
                    break;
                // PrintWrapper treats a RedirectToDevice or SavePreview value above zero as a
                // device or destination id, and a value of zero has no effect there.
                case Actions.RedirectToDevice:
                    assign.Left = ThisProperty("RedirectToDevice");
                    assign.Right = Primitive(action.LongValue);
                    break;
                case Actions.SavePreview:
                    assign.Left = ThisProperty("SavePreview");
                    assign.Right = Primitive(action.LongValue);
                    break;
                case Actions.SendEmail:
                    rule = new RuleStatementAction(ThisMethod("SendEmail", Primitive(action.StringValue), Primitive(action.StringValue2)));
                    break;
                case Actions.SendEmail2:
                    rule = new RuleStatementAction(ThisMethod("SendEmail", Primitive(action.StringValue), Primitive(action.StringValue2), Primitive(action.StringValue3)));
                    break;
                default:
                    throw new NotImplementedException("This action is not implemented!!");
            }

            // Only assignment actions set Left, so the email actions keep the method-call
            // statement they were built with.
            if (assign.Left != null) rule.CodeDomStatement = assign;

            return rule;
        }

        /// <summary>
        /// Builds this.method(pars...) with the given expressions as arguments.
        /// </summary>
        private static CodeExpression ThisMethod(string method, params CodeExpression[] pars)
        {
            return new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), method, pars);
        }

        private static CodeExpression ThisProperty(string property)
        {
            return InnerProperty(new CodeThisReferenceExpression(), property);
        }

        private static CodeExpression InnerProperty(CodeExpression holder, string property)
        {
            return new CodePropertyReferenceExpression(holder, property);
        }

        /// <summary>
        /// Refers to the enum member by its type and name, for example ColorOption.Monochrome.
        /// </summary>
        private static CodeExpression EnumField(Enum value)
        {
            return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(value.GetType()), value.ToString());
        }
        private static CodeExpression Binary(CodeExpression left, CodeBinaryOperatorType type, CodeExpression right)
        {
            return new CodeBinaryOperatorExpression(left, type, right);
        }

        /// <summary>
        /// Value equality; the JobType Not case also uses it to compare a boolean test with false.
        /// </summary>
        private static CodeExpression Equals(CodeExpression left, CodeExpression right)
        {
            return Binary(left, CodeBinaryOperatorType.ValueEquality, right);
        }

        private static CodeExpression Or(CodeExpression left, CodeExpression right)
        {
            return Binary(left, CodeBinaryOperatorType.BooleanOr, right);
        }

        private static CodeExpression And(CodeExpression left, CodeExpression right)
        {
            return Binary(left, CodeBinaryOperatorType.BooleanAnd, right);
        }

        private static CodeExpression Primitive(object value)
        {
            return new CodePrimitiveExpression(value);
        }
    }
}
