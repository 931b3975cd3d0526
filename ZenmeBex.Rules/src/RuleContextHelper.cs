/*
 * Extension methods on RuleContext that map each stage to its rule file name, its context class,
 * and the conditions and actions offered for it. A value outside the three known stages gets null
 * or an empty array.
 */
using System;

namespace ZenmeBex.Rules
{
    public static class RuleContextHelper
    {
        /// <summary>
        /// The enum value formats as its member name, so Login gives Login.rules.
        /// </summary>
        public static string Filename(this RuleContext context)
        {
            return string.Format("{0}.rules", context);
        }

        /// <summary>
        /// BaseRule passes this type to RuleEngine along with the rule set.
        /// </summary>
        public static Type Type(this RuleContext context)
        {
            switch (context)
            {
                case RuleContext.Login:
                    return typeof(LoginRuleContext);
                case RuleContext.BeforePrint:
                    return typeof(BeforePrintRuleContext);
                case RuleContext.ReleaseJob:
                    return typeof(ReleaseJobRuleContext);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only BeforePrint offers Estimate, matching EstimateConsumption, which exists only on
        /// BeforePrintRuleContext. PagesNumber and JobType appear only for ReleaseJob, whose
        /// context has Pages and JobType.
        /// </summary>
        public static Field[] AvailableConditions(this RuleContext context)
        {
            switch (context)
            {
                case RuleContext.Login:
                    return new[] { Field.Login, Field.GroupsId, Field.UserId, Field.DepartmentId, Field.DeviceId, Field.Consumption };
                case RuleContext.BeforePrint:
                    return new[] { Field.Login, Field.GroupsId, Field.UserId, Field.DepartmentId, Field.DeviceId, Field.JobTitle, Field.Consumption, Field.Estimate };
                case RuleContext.ReleaseJob:
                    return new[] { Field.Login, Field.GroupsId, Field.UserId, Field.DepartmentId, Field.DeviceId, Field.PagesNumber, Field.JobType, Field.Consumption };
                default:
                    return new Field[] { };
            }
        }

        /// <summary>
        /// The actions listed for each stage follow the properties its context class exposes, such
        /// as PrintAll on LoginRuleContext and RedirectToDevice and SavePreview on
        /// BeforePrintRuleContext.
        /// </summary>
        public static Actions[] AvailableActions(this RuleContext context)
        {
            switch (context)
            {
                case RuleContext.Login:
                    return new[] { Actions.RejectOperation, Actions.PrintAll, Actions.SendEmail, Actions.SendEmail2 };
                case RuleContext.BeforePrint:
                    return new[] { Actions.ForceBw, Actions.ForceDuplex, Actions.RejectOperation, Actions.RedirectToDevice, Actions.SavePreview, Actions.SendEmail, Actions.SendEmail2 };
                case RuleContext.ReleaseJob:
                    return new[] { Actions.RejectOperation, Actions.SendEmail, Actions.SendEmail2 };
                default:
                    return new Actions[] { };
            }
        }
    }
}
