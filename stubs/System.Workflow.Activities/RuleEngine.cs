// Stand-in for System.Workflow.Activities: runs a rule set on an object of the given type.
using System.Linq;

namespace System.Workflow.Activities.Rules
{
    /// <summary>
    /// Active rules run once each, highest priority first and by name within a priority: the then
    /// actions when the condition holds, else the else actions. Rules are not re-evaluated when an
    /// action changes what an earlier condition read (no forward chaining).
    /// </summary>
    public class RuleEngine
    {
        private readonly RuleSet _ruleSet;
        private readonly Type _thisType;

        public RuleEngine(RuleSet ruleSet, Type objectType)
        {
            _ruleSet = ruleSet;
            _thisType = objectType;
        }

        public void Execute(object thisObject)
        {
            var rules = _ruleSet.Rules
                .Where(e => e.Active)
                .OrderByDescending(e => e.Priority)
                .ThenBy(e => e.Name, StringComparer.Ordinal)
                .ToList();

            foreach (var rule in rules)
            {
                var actions = rule.Condition.Evaluate(thisObject, _thisType) ? rule.ThenActions : rule.ElseActions;
                foreach (var action in actions)
                {
                    action.Execute(thisObject, _thisType);
                }
            }
        }
    }
}
