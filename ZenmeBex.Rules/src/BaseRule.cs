/*
 * Loads one Windows Workflow rule set from a .rules XML file and runs it against a rule context
 * object. It writes the rule set back when Save is called. The RuleContext value given at
 * construction chooses both the file name and the context class passed to the engine. After every
 * load and save, two flags record whether any rule condition mentions the current or estimated
 * consumption methods.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel.Serialization;

namespace ZenmeBex.Rules
{
	public class BaseRule
	{
        /// <summary>
        /// These strings match the CurrentConsumption and EstimateConsumption method names on the
        /// context classes, and are searched for in condition text.
        /// </summary>
        public const string CURRENT_CONSUMPTION = "CurrentConsumption";
        public const string ESTIMATE_CONSUMPTION = "EstimateConsumption";

        private bool _hasConsumption = false;
        private bool _hasEstimate = false;

        public RuleSet RuleSet { get; private set; }
        private string BaseDirectory { get; set; }
        private string Filename { get; set; }
        private RuleContext Context { get; set; }

        public bool HasConsumptionCondition
        {
            get { return _hasConsumption; }
        }

        public bool HasEstimatedCondition
        {
            get { return _hasEstimate; }
        }


        internal BaseRule(string directory, RuleContext context)
		{
            BaseDirectory = directory;
            Context = context;
            Filename = context.Filename();

            Load();
		}

        /// <summary>
        /// A new RuleEngine is built on every call from the current RuleSet and the class mapped
        /// from Context.
        /// </summary>
        internal void Execute(BaseRuleContext context)
        {
            var ruleset = RuleSet;
            if (ruleset == null)
            {
                return;
            }

            var engine = new RuleEngine(ruleset, Context.Type());
			engine.Execute(context);
		}

        public void Save()
        {
            using (var writer = new XmlTextWriter(Path.Combine(BaseDirectory, Filename), new UTF8Encoding()))
            {
                var serializer = new WorkflowMarkupSerializer();
                serializer.Serialize(writer, RuleSet);
            }

            // The flags are recomputed here because the rules inside the RuleSet object may have
            // been edited since the last load.
            _hasConsumption = CheckConsumptionCondition(CURRENT_CONSUMPTION);
            _hasEstimate = CheckConsumptionCondition(ESTIMATE_CONSUMPTION);
        }

        private bool CheckConsumptionCondition(string property)
        {
            var found = false;

            foreach (var rule in RuleSet.Rules)
            {
                // The non-short-circuit OR scans every rule, and an empty rule set yields false;
                // the match is a plain substring test on the condition's text.
                found = found | rule.Condition.ToString().Contains(property);
            }

            return found;
        }

        private void Load()
        {
            var file = Path.Combine(BaseDirectory, Filename);

            if (File.Exists(file))
            {
                try
                {
                    using (var reader = new XmlTextReader(file))
                    {
                        // A null resolver keeps the reader from fetching external resources that
                        // the file refers to.
                        reader.XmlResolver = null;
                        var serializer = new WorkflowMarkupSerializer();
                        RuleSet = (RuleSet)serializer.Deserialize(reader);
                    }
                }
                catch
                {
                    // A read or parse failure leaves an empty rule set, so a corrupt file acts
                    // like a missing one and a later Save overwrites it.
                    RuleSet = new RuleSet();
                }
            }
            else
            {
                RuleSet = new RuleSet();
            }

            _hasConsumption = CheckConsumptionCondition(CURRENT_CONSUMPTION);
            _hasEstimate = CheckConsumptionCondition(ESTIMATE_CONSUMPTION);
        }
    }   
}
