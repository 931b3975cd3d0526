/*
 * Runs one rule for each of the login, before-print and release-job contexts. Each rule is saved
 * to its own file in a temp directory and executed through a freshly loaded RuleHolder. The
 * release test also catches the rule's mail with SmtpSink to check how the placeholders in the
 * subject and body are filled.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ipp;
using ZenmeBex.Rules;
using static ZenmeBex.Tests.Rules.RuleCode;

namespace ZenmeBex.Tests.Rules
{
    public class RuleJobTests : IDisposable
    {
        private readonly string _dir = TempDir();

        /// <summary>
        /// A user with a login, an e-mail address for rule mail and membership of group 5.
        /// </summary>
        private static User Jan()
        {
            var user = new User(7, "Jan", "Novak");
            user.Credentials.Add(new Credential(CredentialType.Login, "jnovak"));
            user.Credentials.Add(new Credential(CredentialType.Email, "jan@example.com"));
            user.Groups.Add(new Group { Id = 5, Name = "Students" });
            return user;
        }

        [Fact]
        public void LoginRuleSavedToFileRejectsAUserOfAGroup()
        {
            var holder = new RuleHolder(_dir);
            // IsOneOf(4, 5) matches because the user is in group 5.
            holder.LoginRules.RuleSet.Rules.Add(Rule("students", Call(This("Groups"), "IsOneOf", 4L, 5L), Set("Reject", true)));
            holder.LoginRules.Save();

            var context = new LoginRuleContext { User = Jan(), Device = new Device { Id = 1 } };
            new RuleHolder(_dir).Execute(context);

            Assert.True(File.Exists(Path.Combine(_dir, "Login.rules")));
            Assert.True(context.Reject);
        }

        [Fact]
        public void BeforePrintRuleRedirectsAndForcesBlackAndWhite()
        {
            var holder = new RuleHolder(_dir);
            // The condition needs both a title starting with "Report" and an estimated colour
            // consumption above 10. The actions switch the print options to monochrome through an
            // enum field reference and redirect the job to device 12.
            var rule = Rule("expensive",
                new CodeBinaryOperatorExpression(
                    Call(new CodePropertyReferenceExpression(This("Job"), "Title"), "StartsWith", "Report"),
                    CodeBinaryOperatorType.BooleanAnd,
                    Compare(Call(new CodeThisReferenceExpression(), "EstimateConsumption", "color"), CodeBinaryOperatorType.GreaterThan, 10m)),
                new CodeAssignStatement(
                    new CodePropertyReferenceExpression(This("PrintOptions"), "Color"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ColorOption)), "Monochrome")),
                Set("RedirectToDevice", 12L));
            holder.BeforePrintRules.RuleSet.Rules.Add(rule);
            holder.BeforePrintRules.Save();

            var loaded = new RuleHolder(_dir);
            // An estimate of 25 colour pages passes the threshold of 10, and the title passes the
            // prefix check.
            var context = new BeforePrintRuleContext
            {
                User = Jan(),
                Device = new Device { Id = 1 },
                Job = new Job { Id = 3, Title = "Report 2024" },
                Estimate = new Consumption { Color = 25 },
                PrintOptions = new PrintOptions()
            };
            loaded.Execute(context);

            Assert.True(File.Exists(Path.Combine(_dir, "BeforePrint.rules")));
            // The loaded rules contain an EstimateConsumption call, which HasEstimatedCondition is
            // expected to report.
            Assert.True(loaded.HasEstimatedCondition());
            Assert.Equal(ColorOption.Monochrome, context.PrintOptions.Color);
            Assert.Equal(12L, context.RedirectToDevice);
        }

        [Fact]
        public async Task ReleaseJobRuleRejectsAndMailsTheUser()
        {
            var holder = new RuleHolder(_dir);
            // Pages("*", "color") is compared with 4, and the SendEmail text carries the
            // [user_name] and [device_name] placeholders.
            holder.ReleaseJobRules.RuleSet.Rules.Add(Rule("color pages",
                Compare(Call(new CodeThisReferenceExpression(), "Pages", "*", "color"), CodeBinaryOperatorType.GreaterThan, 4),
                Set("Reject", true),
                Do("SendEmail", "Job of [user_name] rejected", "Too many colour pages on [device_name].")));
            holder.ReleaseJobRules.Save();

            using (var sink = new SmtpSink())
            {
                var loaded = new RuleHolder(_dir);
                // The mail settings come from the OnMailConfig callback, which points the rule's
                // mail at the sink's port.
                loaded.OnMailConfig += () => new MailConfig { Server = "127.0.0.1", Port = sink.Port, Sender = "zenmebex@example.com" };
                var context = new ReleaseJobRuleContext
                {
                    User = Jan(),
                    Device = new Device { Id = 1, Name = "MFP1" },
                    JobType = JobType.Print,
                    Accountings = new List<Accounting> { new Accounting(PaperFormat.A4, 2, 0, 3, 5), new Accounting(PaperFormat.A3, 0, 0, 2, 2) }
                };
                loaded.Execute(context);

                // Waiting on WhenAny with a 10-second delay makes a mail that never arrives fail
                // the test instead of hanging it.
                Assert.Same(sink.Message, await Task.WhenAny(sink.Message, Task.Delay(TimeSpan.FromSeconds(10))));
                var message = await sink.Message;

                Assert.True(context.Reject);
                // The mail goes to the user's e-mail credential, with the placeholders replaced by
                // the user's full name and the device name MFP1.
                Assert.Contains("To: jan@example.com", message);
                Assert.Contains("Subject: Job of Jan Novak rejected", message);
                Assert.Contains("Too many colour pages on MFP1.", message);
            }
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }
    }
}
