/*
 * Context for rules run before a job prints; it adds the job, an estimated consumption, and action
 * properties that rules set to change print options, redirect the job or save a preview.
 */
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Ipp;
using ZenmeBex.Contracts.Dto;

namespace ZenmeBex.Rules
{
    public class BeforePrintRuleContext : BaseRuleContext
    {
        #region Properties

        // properties
        public Job Job { get; set; }
        public Consumption Estimate { get; set; }

        // actions
        public PrintOptions PrintOptions { get; set; }
        public long RedirectToDevice { get; set; }
        public long SavePreview { get; set; }

        #endregion

        #region Override

        /// <summary>
        /// Job placeholders are injected after the base date, user and device ones.
        /// </summary>
        protected override DynamicString InjectToDynamicString(string source)
        {
            return base.InjectToDynamicString(source)
                .Inject(Job);
        }

        #endregion

        public decimal EstimateConsumption(string property)
        {
            return InternalConsumption(Estimate, property);
        }
    }
}
