/*
 * Owns one BaseRule per stage, loaded from a shared directory, and is the entry point for running
 * rules. Each Execute overload first wires the context's e-mail event to a mail sender and then
 * runs that stage's rule set. Reload swaps in a freshly read rule set for one stage. Rule and the
 * consumption checks look a stage up by its enum value.
 */
using System.IO;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Rules
{
    public delegate MailConfig MailConfiguration();

    public class RuleHolder
    {
        public static RuleHolder Instance;

        public event MailConfiguration OnMailConfig;

        private string BaseDirectory { get; set; }

        public BaseRule LoginRules { get; private set; }
        public BaseRule BeforePrintRules { get; private set; }
        public BaseRule ReleaseJobRules { get; private set; }

        public RuleHolder(string directory)
        {
            BaseDirectory = directory;

            // When the directory is missing, none of the three rule sets is created and the rule
            // properties stay null.
            if (Directory.Exists(BaseDirectory))
            {
                LoginRules = new BaseRule(BaseDirectory, RuleContext.Login);
                BeforePrintRules = new BaseRule(BaseDirectory, RuleContext.BeforePrint);
                ReleaseJobRules = new BaseRule(BaseDirectory, RuleContext.ReleaseJob);
            }
        }

        /// <summary>
        /// The default is BeforePrint, the only stage whose context carries estimate data.
        /// </summary>
        public bool HasConsumptionCondition(RuleContext context = RuleContext.BeforePrint)
        {
            return Rule(context).HasConsumptionCondition;
        }

        public bool HasEstimatedCondition(RuleContext context = RuleContext.BeforePrint)
        {
            return Rule(context).HasEstimatedCondition;
        }

        /// <summary>
        /// Builds a new BaseRule, which reads the file again, and replaces the property in one
        /// assignment; values outside the three stages are ignored.
        /// </summary>
        public void Reload(RuleContext context)
        {
            switch (context)
            {
                case RuleContext.Login:
                    LoginRules = new BaseRule(BaseDirectory, context);
                    break;
                case RuleContext.BeforePrint:
                    BeforePrintRules = new BaseRule(BaseDirectory, context);
                    break;
                case RuleContext.ReleaseJob:
                    ReleaseJobRules = new BaseRule(BaseDirectory, context);
                    break;
            }
        }

        public string RulePath(RuleContext context)
        {
            return Path.Combine(BaseDirectory, context.Filename());
        }
        
        /// <summary>
        /// Returns null for a value outside the three stages, so the consumption checks above throw
        /// for such a value.
        /// </summary>
        public BaseRule Rule(RuleContext context)
        {
            BaseRule rule = null;

            switch (context)
            {
                case RuleContext.Login:
                    rule = LoginRules;
                    break;
                case RuleContext.BeforePrint:
                    rule = BeforePrintRules;
                    break;
                case RuleContext.ReleaseJob:
                    rule = ReleaseJobRules;
                    break;
            }

            return rule;
        }

        #region Execute

        public void Execute(LoginRuleContext context)
        {
            AddSendEmailEventToContext(context);
            LoginRules.Execute(context);
        }

        public void Execute(BeforePrintRuleContext context)
        {
            AddSendEmailEventToContext(context);
            BeforePrintRules.Execute(context);
        }

        public void Execute(ReleaseJobRuleContext context)
        {
            AddSendEmailEventToContext(context);
           ReleaseJobRules.Execute(context);
        }

        private void AddSendEmailEventToContext(BaseRuleContext context)
        {
            // A handler is added each time a context is executed, so a context object that is
            // executed twice sends each e-mail twice.
            context.OnSendEmail += (email, subject, body) => {

                // Mail settings are fetched at send time through OnMailConfig, which must have a
                // subscriber.
                var config = OnMailConfig();
                var notify = new NotifyHelper(config);
                notify.Notify(email, subject, body);
            
            };
        }

        #endregion
    }

    public delegate void SendEmailMessage(string email, string subject, string body);
}
