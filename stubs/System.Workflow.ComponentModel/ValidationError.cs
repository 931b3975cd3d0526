// Stand-in for System.Workflow.ComponentModel: a validation error found in a rule.
namespace System.Workflow.ComponentModel.Compiler
{
    public class ValidationError
    {
        public ValidationError(string errorText)
        {
            ErrorText = errorText;
        }

        public string ErrorText { get; private set; }
    }
}
