/*
 * Collects a rule set's rules per RuleContext, wrapping each in a RuleWrapper that receives this
 * model. The model also holds the translation callback and the entity loader delegates, and
 * CurrentDisplay returns the list for the selected Context.
 */
using System.Collections.Generic;
using System.Workflow.Activities.Rules;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Rules;

namespace ZenmeBex.Web.Models
{
    public class RuleViewModel
    {
        public readonly TranslateHandler OnTranslate;
        public LoadHandler<User> OnLoadUser;
        public LoadHandler<Department> OnLoadDepartment;
        public LoadHandler<Device> OnLoadDevice;
        public LoadHandler<Group> OnLoadGroup;
        public LoadHandler<Destination> OnLoadDestination;

        public RuleContext Context { get; set; }
        public IDictionary<RuleContext, IList<RuleWrapper>> Rules { get; set; }

        public RuleViewModel(TranslateHandler onTranslate)
        {
            Context = RuleContext.BeforePrint;
            Rules = new Dictionary<RuleContext, IList<RuleWrapper>>();
            OnTranslate = onTranslate;
        }

        public IList<RuleWrapper> CurrentDisplay()
        {
            // Throws KeyNotFoundException when AddRules was never called for the current Context.
            return Rules[Context];
        }

        public void AddRules(RuleContext context, RuleSet rules)
        {
            // A null set is ignored. Repeated calls for the same context append, so adding one set
            // twice duplicates its rules.
            if (rules == null) return;
            if (!Rules.ContainsKey(context))
            {
                Rules[context] = new List<RuleWrapper>();
            }

            var wrappedRules = Rules[context];

            foreach (Rule r in rules.Rules)
            {
                wrappedRules.Add(new RuleWrapper(context, r, this));
            }
        }

        public delegate string TranslateHandler(string input);

        public delegate T LoadHandler<out T>(long id) where T : IBaseEntity;
    }
}
