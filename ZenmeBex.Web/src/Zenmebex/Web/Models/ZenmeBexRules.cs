/*
 * Turns a Windows Workflow rule (a Rule whose condition is a RuleExpressionCondition, plus then
 * and else actions) into two views: translated, readable text, and flat lists of condition and
 * action objects for a rule editor. RuleWrapper keeps the rule and the RuleViewModel, whose
 * callbacks translate strings and load names by id. Its properties are computed again on every
 * read by walking the CodeDom expression tree. The text view goes through FormatExpression,
 * ParseBinaryOperator and ParseMethodInvoke; the editor view goes through ParseExpression,
 * ParseBinaryOperator2, ParseMethodInvoke2 and ParseSingleCondition. Both views resolve ids to
 * names through LoadName, and the static Mapping tables link Field and Actions values to the
 * strings exposed as Javascript.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Workflow.Activities.Rules;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Rules;

namespace ZenmeBex.Web.Models
{
    /// <summary>
    /// One editable condition row. Its fields are filled by operator: Value for a single operand,
    /// Values for IsOneOf and IsNotOneOf id lists, and Field1 and Field2 for the arguments of the
    /// Pages and consumption methods.
    /// </summary>
    public class ZenmeBexCondition
    {
        /// <summary>
        /// Only fields listed here have a Javascript name. Reading Javascript for any other Field,
        /// such as DestinationId, throws KeyNotFoundException from the dictionary indexer.
        /// AvailableConditions also uses this table to drop fields it has no entry for.
        /// </summary>
        public static IDictionary<Field, string> Mapping = new Dictionary<Field, string>
        {
            {Field.UserId, "userCondition"},
            {Field.Login, "loginCondition"},
            {Field.GroupsId, "groupCondition"},
            {Field.DepartmentId, "deptCondition"},
            {Field.DeviceId, "deviceCondition"},
            {Field.JobTitle, "jobCondition"},
            {Field.PagesNumber, "pagesCondition"},
            {Field.JobType, "jobTypeCondition" },
            {Field.Consumption, "consumptionCondition" },
            {Field.Estimate, "estimateCondition" }
        };

        public Field Id { get; set; }

        /// <summary>
        /// Describes the link to the condition before it in the flattened list;
        /// ParseBinaryOperator2 explains how it is set.
        /// </summary>
        public bool RelationOr { get; set; }

        public Operator Operator { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Keyed by id, with the name from LoadName as value. That name can be null when the loader
        /// finds nothing.
        /// </summary>
        public IDictionary<long,string> Values { get; set; }

        /// <summary>
        /// Looks the name up on every read, so Id must already be a key of Mapping.
        /// </summary>
        public string Javascript { get { return Mapping[Id]; } }

        public string Field1 { get; set; }

        public string Field2 { get; set; }
    }

    /// <summary>
    /// One editable action row. LongValue holds a device or destination id and StringValue its
    /// loaded name. For email actions, StringValue holds the subject, StringValue2 the body and
    /// StringValue3 the recipient.
    /// </summary>
    public class ZenmeBexAction
    {
        /// <summary>
        /// Also filters AvailableActions, and Javascript throws for an Actions value missing here.
        /// </summary>
        public static IDictionary<Actions, string> Mapping = new Dictionary<Actions, string>
        {
            {Actions.ForceBw, "forceBw"},
            {Actions.ForceDuplex, "forceDuplex"},
            {Actions.RejectOperation, "rejectOperation"},
            {Actions.PrintAll, "printAll"},
            {Actions.RedirectToDevice, "redirectToDevice"},
            {Actions.SavePreview, "savePreview" },
            {Actions.SendEmail, "sendEmail" },
            {Actions.SendEmail2, "sendEmail2" }
        };

        public Actions Id { get; set; }

        public string Javascript { get { return Mapping[Id]; } }

        public long LongValue { get; set; }

        public string StringValue { get; set; }

        public string StringValue2 { get; set; }

        public string StringValue3 { get; set; }
    }

    public class RuleWrapper
    {
        /// <summary>
        /// Translation callback taken from the model once, in the constructor. Every user-facing
        /// text in this class is passed through it.
        /// </summary>
        private readonly RuleViewModel.TranslateHandler __;

        private readonly RuleViewModel _model;

        private Rule Rule { get; set; }

        /// <summary>
        /// Read only by AvailableConditions and AvailableActions.
        /// </summary>
        public RuleContext Context { get; set; }

        /// <summary>
        /// Built again on every read. Rule.Condition is cast to RuleExpressionCondition, so any
        /// other condition type throws InvalidCastException.
        /// </summary>
        public string Condition { get { return FormatConditions(); } }

        public string Name { get { return Rule.Name; } }

        public string Desription { get { return Rule.Description; } }

        public bool Active { get { return Rule.Active; } }
        /// <summary>
        /// One line of text per then action, each ending in a line break.
        /// </summary>
        public string Actions { get { return FormatAction(Rule.ThenActions); } }

        public string Else { get { return FormatAction(Rule.ElseActions); } }

        /// <summary>
        /// A new list on every read. Any method or operator the editor parser does not handle
        /// throws InvalidDataException from this getter.
        /// </summary>
        public List<ZenmeBexCondition> RuleConditions { get { return ParseConditions(); } }

        public List<ZenmeBexAction> RuleActions { get { return ParseActions(Rule.ThenActions); } }

        /// <summary>
        /// The model is dereferenced here to take OnTranslate, so it must not be null.
        /// </summary>
        public RuleWrapper(RuleContext context, Rule rule, RuleViewModel model)
        {
            Context = context; 
            Rule = rule;
            _model = model;
            this.__ = model.OnTranslate;
        }

        private string FormatConditions()
        {
            var condition = (RuleExpressionCondition)Rule.Condition;
            return FormatExpression(condition.Expression);
        }


        /// <summary>
        /// Renders one CodeDom node recursively. useTranslate is false while a property path is
        /// being built, so only the finished name goes through the translator, not each piece of
        /// it. Primitive values are shown through ToString, and a this reference renders as empty
        /// text. Any other node type gives a fixed placeholder text.
        /// </summary>
        private string FormatExpression(System.CodeDom.CodeExpression expression, bool useTranslate = true)
        {
            var result = string.Empty;
            expression
                .Case<System.CodeDom.CodeBinaryOperatorExpression>(e => { result = ParseBinaryOperator(e); })
                .Case<System.CodeDom.CodeMethodInvokeExpression>(e => { result = ParseMethodInvoke(e); })
                .Case<System.CodeDom.CodePropertyReferenceExpression>(e =>
                {
                    // Property names are joined without separators, and the empty text from this
                    // drops out. Trace for this.User.Id: the inner this.User gives "" + "User",
                    // and the outer node then gives "User" + "Id", which is "UserId".
                    var value = string.Format("{0}{1}", FormatExpression(e.TargetObject, false), e.PropertyName);
                    result = useTranslate ? __(value) : value;
                })
                .Case<System.CodeDom.CodeFieldReferenceExpression>(e => { result = useTranslate ? __(e.FieldName) : e.FieldName; })
                .Case<System.CodeDom.CodePrimitiveExpression>(e => { result = e.Value.ToString(); })
                .Case<System.CodeDom.CodeThisReferenceExpression>(e => { result = string.Empty; })
                .Default(e => { result = "neznam"; });

            return result;
        }

        /// <summary>
        /// Builds the text for a method call in the condition. Most branches pass a template with
        /// placeholders through the translator and then fill it with the target and arguments.
        /// </summary>
        private string ParseMethodInvoke(System.CodeDom.CodeMethodInvokeExpression e)
        {
            string type;
            string name;
            switch (e.Method.MethodName)
            {
                case "IsOneOf":
                    // The target name stays untranslated, such as "User", because LoadNames needs
                    // the raw name to find the Field. It is translated only for display.
                    type = FormatExpression(e.Method.TargetObject, false);
                    return string.Format(__("{0} is one of '{1}'"), __(type), LoadNames(type, e.Parameters));

                case "IsNotOneOf":
                    type = FormatExpression(e.Method.TargetObject, false);
                    return string.Format(__("{0} is NOT one of '{1}'"), __(type), LoadNames(type, e.Parameters));

                case "Contains":
                    return string.Format(__("{0} contains '{1}'"), __(FormatExpression(e.Method.TargetObject, true)),
                        FormatExpression(e.Parameters[0], true));

                case "Match":
                    return string.Format(__("{0} matches '{1}'"), __(FormatExpression(e.Method.TargetObject, true)),
                        FormatExpression(e.Parameters[0], true));

                case "StartsWith":
                    return string.Format(__("{0} starts with '{1}'"), __(FormatExpression(e.Method.TargetObject, true)),
                        FormatExpression(e.Parameters[0], true));

                case "Equals":
                    // Takes the raw target name and the argument text.
                    type = FormatExpression(e.Method.TargetObject, false);
                    name = FormatExpression(e.Parameters[0], true);
                    // A target such as this.Device.Id renders as "DeviceId". The code then steps
                    // back to the parent object, "Device", and shows the loaded name instead of
                    // the number. This assumes the target is a property reference, and long.Parse
                    // throws FormatException if the argument is not numeric.
                    if (type.EndsWith("Id"))
                    {
                        type = FormatExpression(((System.CodeDom.CodePropertyReferenceExpression)e.Method.TargetObject).TargetObject, false);
                        name = LoadName(type, long.Parse(name));

                    }
                    return string.Format("{0} {1} '{2}'", __(type), __("is equal to"), name);

                case "Pages":
                    // Shows the two Pages arguments as a pair after the translated label.
                    return string.Format("{0} ({1}, {2})", __("Number of pages"), FormatExpression(e.Parameters[0], true), FormatExpression(e.Parameters[1], true));

                case "CurrentConsumption":
                    // The single argument is a consumption key. It is first mapped to an English
                    // label, for example "bw" to "Black&white", and then translated.
                    return string.Format("{0} ({1})"
                        , __("Current consumption")
                        , __(ReplaceConsumptionProperty(FormatExpression(e.Parameters[0], true))));

                case "EstimateConsumption":
                    return string.Format("{0} ({1})"
                        , __("Job consumption estimate")
                        , __(ReplaceConsumptionProperty(FormatExpression(e.Parameters[0], true))));
            }

            // Fallback for any method not listed above. The text is not translated and contains
            // the method name.
            return string.Format("spusteni metody {0}", e.Method.MethodName);
        }

        /// <summary>
        /// Maps a consumption key to its display label. Any key not listed, including a differently
        /// cased one, becomes "unknown".
        /// </summary>
        private string ReplaceConsumptionProperty(string property)
        {
            switch (property)
            {
                case "all":
                    return "All";
                case "bw":
                    return "Black&white";
                case "reduced":
                    return "Reduced";
                case "color":
                    return "Color";
                case "price":
                    return "Price";
            }
            return "unknown";
        }

        /// <summary>
        /// Resolves every id argument of IsOneOf or IsNotOneOf to a name and joins the names with
        /// ", ". Each argument must be a CodePrimitiveExpression, or the foreach cast throws.
        /// string.Join renders null names as empty text.
        /// </summary>
        private string LoadNames(string type, System.CodeDom.CodeExpressionCollection parameters)
        {
            var names = new List<string>(parameters.Count);
            foreach (System.CodeDom.CodePrimitiveExpression parameter in parameters)
            {
                // The literal may be boxed as long or int. Unboxing any other numeric type throws
                // InvalidCastException.
                var id = parameter.Value is long ? (long) parameter.Value : (int) parameter.Value;
                names.Add(LoadName(type, id));
            }

            return string.Join(", ", names);
        }

        /// <summary>
        /// Builds the text for a binary node. Nested And and Or nodes each add their own pair of
        /// parentheses around both sides.
        /// </summary>
        private string ParseBinaryOperator(System.CodeDom.CodeBinaryOperatorExpression e)
        {

            switch (e.Operator)
            {
                case System.CodeDom.CodeBinaryOperatorType.BooleanAnd:
                    return string.Format("({0}) {1} ({2})", FormatExpression(e.Left, true), __("and"), FormatExpression(e.Right, true));

                case System.CodeDom.CodeBinaryOperatorType.BooleanOr:
                    return string.Format("({0}) {1} ({2})", FormatExpression(e.Left, true), __("or"), FormatExpression(e.Right, true));

                case System.CodeDom.CodeBinaryOperatorType.ValueEquality:
                    var relation = __("is equal to");
                    // Matches the pattern "(a == b) == bool literal". The outer node is replaced
                    // by the inner comparison, and that comparison is shown with the negated
                    // wording.
                    if (e.Left is System.CodeDom.CodeBinaryOperatorExpression
                        && e.Right is System.CodeDom.CodePrimitiveExpression && ((System.CodeDom.CodePrimitiveExpression)e.Right).Value is bool)
                    {
                        e = (System.CodeDom.CodeBinaryOperatorExpression) e.Left;
                        relation = __("is not equal to");
                    }

                    var type = FormatExpression(e.Left, false);
                    var name = FormatExpression(e.Right, true);
                    // Same id handling as in the Equals branch. Trace for this.Department.Id == 5:
                    // type "DepartmentId" becomes "Department", and LoadName then adds Id back and
                    // calls OnLoadDepartment(5) to show its Title.
                    if (type.EndsWith("Id"))
                    {
                        type = FormatExpression(((System.CodeDom.CodePropertyReferenceExpression)e.Left).TargetObject, false);
                        name = LoadName(type, long.Parse(name));
                        
                    }
                    return string.Format("{0} {1} '{2}'", __(type), relation, name);

                case System.CodeDom.CodeBinaryOperatorType.GreaterThan:
                    // Both sides are translated, but primitive literals are unaffected because
                    // translation applies only to field and property names.
                    return string.Format("{0} {1} '{2}'", FormatExpression(e.Left, true), __("is greater than"), FormatExpression(e.Right, true));

                case System.CodeDom.CodeBinaryOperatorType.LessThan:
                    return string.Format("{0} {1} '{2}'", FormatExpression(e.Left, true), __("is less than"), FormatExpression(e.Right, true));
            }
            // Fixed fallback text for any other operator, not translated.
            return "jiny binarni operator";
        }

        /// <summary>
        /// Tries the name as given and then with "Id" appended. For example, "Login" matches
        /// Field.Login directly, while "User" fails and then matches as "UserId". If both tries
        /// fail, TryParse leaves field at its default value and no error is raised.
        /// </summary>
        private Field ParseField(string value)
        {
            Field field;
            if (!Enum.TryParse(value, out field))
            {
                value = value.EndsWith("Id") ? value : string.Format("{0}Id", value);
                Enum.TryParse(value, out field);
            }
            return field;
        }

        /// <summary>
        /// Adds the "Id" suffix when it is missing. Enum.Parse throws ArgumentException if the
        /// result is not a Field name.
        /// </summary>
        private string LoadName(string type, long id)
        {
            type = type.EndsWith("Id") ? type : string.Format("{0}Id", type);
            return LoadName((Field) Enum.Parse(typeof (Field), type), id);
        }

        /// <summary>
        /// Returns null when a loader finds nothing, through the ?. operator. Fields without a
        /// loader, such as Login or PagesNumber, get an "unknown object" text instead.
        /// </summary>
        private string LoadName(Field type, long id)
        {
            // Each call to LoadName makes one call to a model loader, so a list of ids costs one
            // load per id.
            switch (type)
            {
                case Field.UserId:
                    return _model.OnLoadUser(id)?.UserName;
                case Field.DepartmentId:
                    return _model.OnLoadDepartment(id)?.Title;
                case Field.DeviceId:
                    return _model.OnLoadDevice(id)?.Name;
                case Field.GroupsId:
                    return _model.OnLoadGroup(id)?.Name;
                case Field.DestinationId:
                    return _model.OnLoadDestination(id)?.Name;
            }

            return string.Format("unknown object of type {0} and id {1}", type, id);
        }

        /// <summary>
        /// Joins the text of each action. An empty action list gives an empty string.
        /// </summary>
        private string FormatAction(IEnumerable<RuleAction> actions)
        {
            var builder = new StringBuilder();
            foreach (var ruleAction in actions)
            {
                builder.AppendLine(TranslateCodeToName(ruleAction));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Recognizes an action by the exact text of RuleAction.ToString(). Fixed actions are
        /// matched in full, and actions that take a parameter are matched by prefix. Any other
        /// action is returned as its raw code text.
        /// </summary>
        private string TranslateCodeToName(RuleAction action)
        {
            var codeString = action.ToString();

            switch (codeString)
            {
                case "this.PrintOptions.Color = ZenmeBex.Ipp.ColorOption.Monochrome":
                    return __("Force Black&white");
                case "this.PrintOptions.Sides = ZenmeBex.Ipp.SidesOption.TwoSidedLongEdge":
                    return __("Force Duplex");
                case "this.Reject = True":
                    return __("Reject operation");
                case "this.PrintAll = True":
                    return __("Print all jobs");
            }

            if (codeString.StartsWith("this.RedirectToDevice"))
            {
                // The id is read from the right side of the assignment and must be boxed as a
                // long, or the unboxing cast throws.
                var value = (((RuleStatementAction)action).CodeDomStatement as System.CodeDom.CodeAssignStatement);
                var id = (long)((System.CodeDom.CodePrimitiveExpression)value.Right).Value;
                var name = LoadName(Field.DeviceId, id);
                return string.Format("{0} '{1}'", __("Redirect to device"), name);
                
            }

            if (codeString.StartsWith("this.SavePreview"))
            {
                // Same layout as the redirect action, but the id is resolved as a destination.
                var value = (((RuleStatementAction)action).CodeDomStatement as System.CodeDom.CodeAssignStatement);
                var id = (long)((System.CodeDom.CodePrimitiveExpression)value.Right).Value;
                var name = LoadName(Field.DestinationId, id);
                return string.Format("{0} '{1}'", __("Save job preview to"), name);

            }

            // The statement is an expression statement calling a method whose arguments are
            // literals: subject, then body, then an optional recipient.
            if (codeString.StartsWith("this.SendEmail"))
            {
                var expression = ((RuleStatementAction)action).CodeDomStatement as System.CodeDom.CodeExpressionStatement;
                var methodInvoke = expression.Expression as System.CodeDom.CodeMethodInvokeExpression;
                var subject = ((System.CodeDom.CodePrimitiveExpression)methodInvoke.Parameters[0]).Value;
                var body = ((System.CodeDom.CodePrimitiveExpression)methodInvoke.Parameters[1]).Value;
                string output;
                // A third argument selects the template that includes the recipient. That
                // placeholder is filled first, and then the shared subject and body placeholders
                // are filled.
                if (methodInvoke.Parameters.Count > 2)
                {
                    var email = ((System.CodeDom.CodePrimitiveExpression)methodInvoke.Parameters[2]).Value;
                    output = __("Send email notification to [email] with subject [subject] and body [body]")
                        .Replace("[email]", string.Format("'{0}'", email));
                }
                else
                {
                    output = __("Send email notification with subject [subject] and body [body]");
                }
                return output
                    .Replace("[subject]", string.Format("'{0}'", subject))
                    .Replace("[body]", string.Format("'{0}'", body));
            }

            return codeString;
        }

        /// <summary>
        /// The root is parsed with BooleanAnd as its relation, so the first condition in the list
        /// always has RelationOr false.
        /// </summary>
        private List<ZenmeBexCondition> ParseConditions()
        {
            var output = new List<ZenmeBexCondition>();
            var condition = (RuleExpressionCondition)Rule.Condition;
            output.AddRange(ParseExpression(condition.Expression, System.CodeDom.CodeBinaryOperatorType.BooleanAnd, true));
            return output;
        }

        /// <summary>
        /// Only binary nodes and method calls add conditions. Any other node at this level adds
        /// nothing and raises no error.
        /// </summary>
        private IEnumerable<ZenmeBexCondition> ParseExpression(System.CodeDom.CodeExpression expression, System.CodeDom.CodeBinaryOperatorType relation = System.CodeDom.CodeBinaryOperatorType.BooleanAnd, bool useTranslate = true)
        {
            var result = new List<ZenmeBexCondition>();
            expression
                .Case<System.CodeDom.CodeBinaryOperatorExpression>(e => result.AddRange(ParseBinaryOperator2(e, relation)))
                .Case<System.CodeDom.CodeMethodInvokeExpression>(e => result.Add(ParseMethodInvoke2(e, relation)))
                .Default(e => { });

            return result;
        }



        /// <summary>
        /// Builds one editor condition from a method call. Id comes from the raw target name
        /// through ParseField. For example, this.User.IsOneOf(3, 7) gives Field.UserId with Values
        /// {3: name, 7: name}.
        /// </summary>
        private ZenmeBexCondition ParseMethodInvoke2(
            System.CodeDom.CodeMethodInvokeExpression expression,
            System.CodeDom.CodeBinaryOperatorType relation = System.CodeDom.CodeBinaryOperatorType.BooleanAnd)
        {
            var condition = new ZenmeBexCondition { Id = ParseField(FormatExpression(expression.Method.TargetObject, false)), RelationOr = relation == System.CodeDom.CodeBinaryOperatorType.BooleanOr };
            switch (expression.Method.MethodName)
            {
                case "IsOneOf":
                case "IsNotOneOf":
                    condition.Values = new Dictionary<long, string>();
                    // The operator is chosen by the presence of "Not" in the method name.
                    condition.Operator = expression.Method.MethodName.Contains("Not") ? Operator.Not : Operator.Is;
                    foreach (System.CodeDom.CodePrimitiveExpression parameter in expression.Parameters)
                    {
                        var id = parameter.Value is long ? (long)parameter.Value : (int)parameter.Value;
                        // An id that appears twice is kept once, with its first loaded name.
                        if (!condition.Values.ContainsKey(id))
                        {
                            condition.Values.Add(id, LoadName(condition.Id, id));
                        }
                    }
                    break;
                case "Contains":
                    condition.Operator = Operator.Contains;
                    // Value is the argument text. Literals are not affected by translation.
                    condition.Value = FormatExpression(expression.Parameters[0], true);
                    break;
                case "Match":
                    condition.Operator = Operator.Matches;
                    condition.Value = FormatExpression(expression.Parameters[0], true);
                    break;
                case "StartsWith":
                    condition.Operator = Operator.StartsWith;
                    condition.Value = FormatExpression(expression.Parameters[0], true);
                    break;
                case "Equals":
                    condition.Operator = Operator.Equal;
                    condition.Value = FormatExpression(expression.Parameters[0], true);
                    break;
                case "Pages":
                    // Pages and the two consumption methods replace the Id taken from the target
                    // with a fixed field, because their target is not a field name.
                    condition.Id = Field.PagesNumber;
                    condition.Field1 = FormatExpression(expression.Parameters[0], true);
                    condition.Field2 = FormatExpression(expression.Parameters[1], true);
                    break;
                case "CurrentConsumption":
                    condition.Id = Field.Consumption;
                    condition.Field1 = FormatExpression(expression.Parameters[0], true);
                    break;
                case "EstimateConsumption":
                    condition.Id = Field.Estimate;
                    condition.Field1 = FormatExpression(expression.Parameters[0], true);
                    break;
                default:
                    // One unknown method makes the whole RuleConditions read fail.
                    throw new System.IO.InvalidDataException(string.Format("execution of unknown method {0}", expression.Method.MethodName));

            }

            return condition;
        }

        /// <summary>
        /// Walks a property chain from the outside in, putting each property name in front of the
        /// ones already collected, until it reaches this. Trace for this.User.Id: "Id", then
        /// "UserId", then ParseField("UserId") gives Field.UserId. For any other node type it
        /// returns null, and the callers use the result without a null check.
        /// </summary>
        private ZenmeBexCondition ParseSingleCondition(System.CodeDom.CodeExpression expression, string value = null)
        {
            ZenmeBexCondition condition = null;
            expression
                .Case<System.CodeDom.CodeMethodInvokeExpression>(e => { condition = ParseMethodInvoke2(e); })
                .Case<System.CodeDom.CodePropertyReferenceExpression>(e => { condition = ParseSingleCondition(e.TargetObject, string.Format("{0}{1}", e.PropertyName, value ?? string.Empty)); })
                .Case<System.CodeDom.CodeThisReferenceExpression>(e => { condition = new ZenmeBexCondition {Id = ParseField(value),}; })
                .Default(e => { });

            return condition;
        }


        /// <summary>
        /// Flattens a binary tree into conditions. The left side inherits the incoming relation,
        /// and the right side takes this node's own operator. Trace for (A &amp;&amp; B) || C: A
        /// and B are parsed with And, and C with Or. So RelationOr is false for A and B and true
        /// for C.
        /// </summary>
        private IEnumerable<ZenmeBexCondition> ParseBinaryOperator2(System.CodeDom.CodeBinaryOperatorExpression expression, System.CodeDom.CodeBinaryOperatorType relation = System.CodeDom.CodeBinaryOperatorType.BooleanAnd)
        {
            var output = new List<ZenmeBexCondition>();
            ZenmeBexCondition condition;

            switch (expression.Operator)
            {
                case System.CodeDom.CodeBinaryOperatorType.BooleanOr:
                case System.CodeDom.CodeBinaryOperatorType.BooleanAnd:
                    output.AddRange(ParseExpression(expression.Left, relation, true));
                    // The right operand is joined to the left one by this node's operator.
                    output.AddRange(ParseExpression(expression.Right, expression.Operator, true));
                    break;
                case System.CodeDom.CodeBinaryOperatorType.ValueEquality:
                    var operatorType = Operator.Equal;
                    if (expression.Left is System.CodeDom.CodeBinaryOperatorExpression
                        && expression.Right is System.CodeDom.CodePrimitiveExpression && ((System.CodeDom.CodePrimitiveExpression)expression.Right).Value is bool)
                    {
                        // This is the same "(a == b) == false" unwrapping as in
                        // ParseBinaryOperator. The editor receives the inner comparison with
                        // Operator.Not instead of Operator.Equal.
                        expression = (System.CodeDom.CodeBinaryOperatorExpression)expression.Left;
                        operatorType = Operator.Not;
                    }

                    condition = ParseSingleCondition(expression.Left, null);
                    condition.RelationOr = relation == System.CodeDom.CodeBinaryOperatorType.BooleanOr;
                    // Value keeps the raw right side, untranslated. For id comparisons it holds
                    // the id number, not the loaded name shown in the text view.
                    condition.Value = FormatExpression(expression.Right, false);
                    condition.Operator = operatorType;
                    output.Add(condition);
                    break;
                case System.CodeDom.CodeBinaryOperatorType.GreaterThan:

                    condition = ParseSingleCondition(expression.Left, null);
                    condition.RelationOr = relation == System.CodeDom.CodeBinaryOperatorType.BooleanOr;
                    // The right side is rendered with translation on, but numeric literals pass
                    // through unchanged.
                    condition.Value = FormatExpression(expression.Right);
                    condition.Operator = Operator.GreaterThan;
                    output.Add(condition);
                    break;
                case System.CodeDom.CodeBinaryOperatorType.LessThan:
                    condition = ParseSingleCondition(expression.Left, null);
                    condition.RelationOr = relation == System.CodeDom.CodeBinaryOperatorType.BooleanOr;
                    condition.Value = FormatExpression(expression.Right);
                    condition.Operator = Operator.LessThan;
                    output.Add(condition);
                    break;
                default:
                    // Any other operator makes the whole RuleConditions read fail.
                    throw new System.IO.InvalidDataException("another binary operator");
            }

            return output;
        }

        /// <summary>
        /// Produces one ZenmeBexAction per rule action, in order. An action that matches no case is
        /// still added, with Id left at the default Actions value.
        /// </summary>
        private List<ZenmeBexAction> ParseActions(IEnumerable<RuleAction> actions)
        {
            var output = new List<ZenmeBexAction>();
            foreach (var ruleAction in actions)
            {
                var codeString = ruleAction.ToString();
                var action = new ZenmeBexAction();
                switch (codeString)
                {
                    case "this.PrintOptions.Color = ZenmeBex.Ipp.ColorOption.Monochrome":
                        action.Id = ZenmeBex.Rules.Actions.ForceBw;
                        break;
                    case "this.PrintOptions.Sides = ZenmeBex.Ipp.SidesOption.TwoSidedLongEdge":
                        action.Id = ZenmeBex.Rules.Actions.ForceDuplex;
                        break;
                    case "this.Reject = True":
                        action.Id = ZenmeBex.Rules.Actions.RejectOperation;
                        break;
                    case "this.PrintAll = True":
                        action.Id = ZenmeBex.Rules.Actions.PrintAll;
                        break;
                    default:
                        if (codeString.StartsWith("this.RedirectToDevice"))
                        {
                            action.Id = ZenmeBex.Rules.Actions.RedirectToDevice;
                            var longValue =
                                ((System.CodeDom.CodePrimitiveExpression)
                                    ((System.CodeDom.CodeAssignStatement)((RuleStatementAction)ruleAction).CodeDomStatement)
                                        .Right).Value;
                            // The literal must be boxed as a long, or the unboxing cast throws.
                            action.LongValue = (long)longValue;
                            action.StringValue = LoadName(Field.DeviceId, action.LongValue);
                        }
                        else if (codeString.StartsWith("this.SavePreview"))
                        {
                            action.Id = ZenmeBex.Rules.Actions.SavePreview;
                            var longValue =
                                ((System.CodeDom.CodePrimitiveExpression)
                                    ((System.CodeDom.CodeAssignStatement)((RuleStatementAction)ruleAction).CodeDomStatement)
                                        .Right).Value;
                            action.LongValue = (long)longValue;
                            // Same as the redirect branch, but the id is resolved as a
                            // destination.
                            action.StringValue = LoadName(Field.DestinationId, action.LongValue);
                        }
                        else if (codeString.StartsWith("this.SendEmail"))
                        {
                            action.Id = ZenmeBex.Rules.Actions.SendEmail;
                            var methodInvoke =
                                ((System.CodeDom.CodeExpressionStatement)
                                    ((RuleStatementAction)ruleAction).CodeDomStatement)
                                        .Expression as System.CodeDom.CodeMethodInvokeExpression;
                            // Subject and body keep null when the literal's value is null.
                            action.StringValue = ((System.CodeDom.CodePrimitiveExpression)methodInvoke.Parameters[0]).Value?
                                .ToString();
                            action.StringValue2 = ((System.CodeDom.CodePrimitiveExpression)methodInvoke.Parameters[1]).Value?
                                .ToString();
                            if (methodInvoke.Parameters.Count > 2)
                            {
                                // A third argument marks the action as SendEmail2 and stores the
                                // recipient text.
                                action.Id = ZenmeBex.Rules.Actions.SendEmail2;
                                action.StringValue3 =
                                    ((System.CodeDom.CodePrimitiveExpression)methodInvoke.Parameters[2]).Value
                                        .ToString();
                            }
                        }
                        break;
                }

                output.Add(action);
            }

            return output;
        }

        public IEnumerable<string> AvailableConditions()
        {
            // Takes the conditions the helper allows for Context, drops any field without a
            // Mapping entry, and returns the Javascript names of the rest.
            return ZenmeBex.Rules.RuleContextHelper.AvailableConditions(this.Context).Where(ZenmeBexCondition.Mapping.ContainsKey).Select(key => ZenmeBexCondition.Mapping[key]);
        }

        public IEnumerable<string> AvailableActions()
        {
            // Does the same for actions, using ZenmeBexAction.Mapping.
            return ZenmeBex.Rules.RuleContextHelper.AvailableActions(this.Context).Where(ZenmeBexAction.Mapping.ContainsKey).Select(key => ZenmeBexAction.Mapping[key]);
        }
    }
}
