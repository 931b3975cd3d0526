// Stand-in for System.Workflow.Activities: checks rules against the type they will run on.
using System.Collections.Generic;
using System.Workflow.ComponentModel.Compiler;

namespace System.Workflow.Activities.Rules
{
    public class RuleValidation
    {
        private readonly List<ValidationError> _errors = new List<ValidationError>();

        /// <summary>
        /// The type provider is not used: types are looked up in the loaded assemblies and in those
        /// the validated type's assembly references.
        /// </summary>
        public RuleValidation(Type thisType, object typeProvider)
        {
            ThisType = thisType;
        }

        internal Type ThisType { get; private set; }

        public IList<ValidationError> Errors
        {
            get { return _errors; }
        }

        internal void Add(string format, params object[] args)
        {
            _errors.Add(new ValidationError(string.Format(format, args)));
        }
    }
}
