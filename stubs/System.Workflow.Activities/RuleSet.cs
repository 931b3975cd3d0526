// Stand-in for System.Workflow.Activities: a set of rules run together on one object.
using System.Collections.Generic;

namespace System.Workflow.Activities.Rules
{
    public class RuleSet
    {
        private readonly List<Rule> _rules = new List<Rule>();

        public ICollection<Rule> Rules
        {
            get { return _rules; }
        }
    }
}
