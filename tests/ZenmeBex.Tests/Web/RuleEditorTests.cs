/*
 * Builds a rule the way the rule editor posts it, with a user condition and the force
 * black-and-white action, and saves it through a RuleHolder in a temporary folder. A second
 * RuleHolder then loads that folder and runs the rule against a before-print context. The test
 * checks two things: what the rule does to the print options, and the text the rule list shows for
 * its action.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using ZenmeBex.Rules;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Models;
using static ZenmeBex.Tests.Rules.RuleCode;
using EditorAction = ZenmeBex.Web.Models.Action;

namespace ZenmeBex.Tests.Web
{
    public class RuleEditorTests
    {
        [Fact]
        public void AForceBlackAndWhiteRuleFromTheEditorForcesMonochromeForTheChosenUser()
        {
            var dir = TempDir();
            // The rule editor posts a user condition with "Is" and the forceBw action.
            var rule = RuleEncoder.CreateRule(new RuleEditViewModel
            {
                Name = "black and white for Jan",
                Context = RuleContext.BeforePrint,
                Conditions = new List<Condition> { new Condition { Identifier = Field.UserId, Operator = Operator.Is, Entities = new List<long> { 7 } } },
                Actions = new List<EditorAction> { new EditorAction { Identifier = Actions.ForceBw } }
            });
            var holder = new RuleHolder(dir);
            holder.BeforePrintRules.RuleSet.Rules.Add(rule);
            holder.BeforePrintRules.Save();

            var context = new BeforePrintRuleContext { User = new User(7, "Jan", "Novak"), Device = new Device { Id = 1 }, Job = new Job { Title = "thesis.pdf" }, PrintOptions = new PrintOptions() };
            // A new RuleHolder reads the rules back from dir, so the test passes only if the rule
            // survives saving and loading, not just while it sits in the first holder's list.
            new RuleHolder(dir).Execute(context);
            Directory.Delete(dir, true);

            // The context's user has id 7, the entity the Is condition names, so the rule matches
            // and forces the color to monochrome.
            Assert.Equal(ColorOption.Monochrome, context.PrintOptions.Color);
            Assert.Equal("Force Black&white", new RuleWrapper(RuleContext.BeforePrint, rule, new RuleViewModel(text => text)).Actions.Trim());
        }
    }
}
