// Stand-in for System.Workflow.Activities: rule conditions, a CodeDom expression over "this".
using System.CodeDom;

namespace System.Workflow.Activities.Rules
{
    public abstract class RuleCondition
    {
        public abstract bool Validate(RuleValidation validation);

        internal abstract bool Evaluate(object thisObject, Type thisType);
    }

    public class RuleExpressionCondition : RuleCondition
    {
        public CodeExpression Expression { get; set; }

        /// <summary>
        /// The expression must be a valid boolean expression over the validated type.
        /// </summary>
        public override bool Validate(RuleValidation validation)
        {
            var errors = validation.Errors.Count;
            RuleExpressions.Validate(Expression, validation);
            return validation.Errors.Count == errors;
        }

        internal override bool Evaluate(object thisObject, Type thisType)
        {
            return (bool)RuleExpressions.Evaluate(Expression, thisObject, thisType);
        }

        /// <summary>
        /// C#-like text, e.g. "this.CurrentConsumption(\"all\") > 10".
        /// </summary>
        public override string ToString()
        {
            return RuleExpressions.Format(Expression);
        }
    }
}
