/*
 * Context for login rules, adding a PrintAll flag that rules can set.
 */
namespace ZenmeBex.Rules
{
    public class LoginRuleContext : BaseRuleContext
    {
        public bool PrintAll { get; set; }
    }
}
