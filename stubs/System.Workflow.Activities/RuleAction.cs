// Stand-in for System.Workflow.Activities: rule actions, a CodeDom statement run on "this".
using System.CodeDom;

namespace System.Workflow.Activities.Rules
{
    public abstract class RuleAction
    {
        public abstract bool Validate(RuleValidation validation);

        internal abstract void Execute(object thisObject, Type thisType);
    }

    public class RuleStatementAction : RuleAction
    {
        public RuleStatementAction()
        {
        }

        public RuleStatementAction(CodeExpression codeDomExpression)
        {
            CodeDomStatement = new CodeExpressionStatement(codeDomExpression);
        }

        /// <summary>
        /// An assignment to a property or field, or an expression statement such as a method call.
        /// </summary>
        public CodeStatement CodeDomStatement { get; set; }

        public override bool Validate(RuleValidation validation)
        {
            var errors = validation.Errors.Count;
            RuleExpressions.Validate(CodeDomStatement, validation);
            return validation.Errors.Count == errors;
        }

        internal override void Execute(object thisObject, Type thisType)
        {
            RuleExpressions.Execute(CodeDomStatement, thisObject, thisType);
        }

        /// <summary>
        /// C#-like text, e.g. "this.Reject = True" or "this.SendEmail(\"a\", \"b\")".
        /// </summary>
        public override string ToString()
        {
            return RuleExpressions.Format(CodeDomStatement);
        }
    }
}
