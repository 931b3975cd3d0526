// Stand-in for System.Workflow.Activities: one rule, a condition with then and else actions.
using System.Collections.Generic;

namespace System.Workflow.Activities.Rules
{
    public class Rule
    {
        private readonly List<RuleAction> _thenActions = new List<RuleAction>();
        private readonly List<RuleAction> _elseActions = new List<RuleAction>();

        public Rule()
        {
            Active = true;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Higher priorities run first; rules of equal priority run in the order of their names.
        /// </summary>
        public int Priority { get; set; }

        public bool Active { get; set; }

        public RuleCondition Condition { get; set; }

        public IList<RuleAction> ThenActions
        {
            get { return _thenActions; }
        }

        public IList<RuleAction> ElseActions
        {
            get { return _elseActions; }
        }
    }
}
