/*
 * Covers how RuleHolder runs login rules: else actions on a false condition, run order by priority
 * and then by name with inactive rules skipped, and consumption conditions summed over page kinds.
 * RunLogin saves the rules to a temp directory and runs them through a second holder loaded from
 * it, so each test also checks the file round trip. Dispose removes the directory.
 */
using System;
using System.CodeDom;
using System.IO;
using System.Workflow.Activities.Rules;
using Xunit;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Rules;
using static ZenmeBex.Tests.Rules.RuleCode;

namespace ZenmeBex.Tests.Rules
{
    public class RuleBranchTests : IDisposable
    {
        private readonly string _dir = TempDir();

        /// <summary>
        /// Saves the rules to Login.rules, loads them back and runs them for jnovak.
        /// </summary>
        private LoginRuleContext RunLogin(Consumption consumption, params Rule[] rules)
        {
            var holder = new RuleHolder(_dir);
            foreach (var rule in rules)
            {
                holder.LoginRules.RuleSet.Rules.Add(rule);
            }
            holder.LoginRules.Save();

            var user = new User(7, "Jan", "Novak");
            user.Credentials.Add(new Credential(CredentialType.Login, "jnovak"));
            var context = new LoginRuleContext { User = user, Device = new Device { Id = 1 }, Consumption = consumption };
            new RuleHolder(_dir).Execute(context);
            return context;
        }

        [Fact]
        public void FalseConditionRunsTheElseActions()
        {
            // Match with "^adm" fails for this login, so only the else action runs.
            var rule = Rule("admins", Call(This("Login"), "Match", "^adm"), Set("Reject", true));
            rule.ElseActions.Add(new RuleStatementAction { CodeDomStatement = Set("PrintAll", true) });

            var context = RunLogin(null, rule);

            Assert.False(context.Reject);
            Assert.True(context.PrintAll);
        }

        [Fact]
        public void HigherPriorityRunsFirstThenByNameAndInactiveRulesAreSkipped()
        {
            var always = Compare(This("Login"), CodeBinaryOperatorType.ValueEquality, "jnovak");
            var high = Rule("z", always, Set("PrintAll", false));
            high.Priority = 5;
            var inactive = Rule("c", always, Set("PrintAll", false));
            inactive.Priority = -1;
            inactive.Active = false;

            // Expected order: z (priority 5) sets false, then a and b follow at the default
            // priority in name order, so b's true is written last. The inactive c, at priority -1,
            // would have run last and cleared the value.
            var context = RunLogin(null, inactive, Rule("b", always, Set("PrintAll", true)), high, Rule("a", always, Set("PrintAll", false)));

            Assert.True(context.PrintAll);
        }

        [Fact]
        public void ConsumptionConditionIsFoundAndComparesTheSumOfPages()
        {
            var limit = Rule("limit",
                Compare(Call(new CodeThisReferenceExpression(), "CurrentConsumption", "all"), CodeBinaryOperatorType.GreaterThan, 100m),
                Set("Reject", true));

            // 60 + 30 + 20 = 110 pages, which is above the limit of 100, so the rule rejects.
            var over = RunLogin(new Consumption { Bw = 60, Reduced = 30, Color = 20 }, limit);
            // This run adds no rule, yet a fresh holder afterwards still finds the consumption
            // condition in Login.rules. With no consumption known, nothing is rejected.
            var unknown = RunLogin(null);
            var holder = new RuleHolder(_dir);

            Assert.True(over.Reject);
            Assert.False(unknown.Reject);
            Assert.True(holder.HasConsumptionCondition(RuleContext.Login));
            Assert.False(holder.HasConsumptionCondition(RuleContext.ReleaseJob));
            Assert.False(holder.HasEstimatedCondition(RuleContext.Login));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }
    }
}
