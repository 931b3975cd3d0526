/*
 * Plain data carriers for editing one rule. RuleEditViewModel holds the rule's id, context and
 * name, plus its lists of Condition and Action entries; Condition and Action only store the values
 * posted for each entry. No logic runs here, and both lists stay null until assigned.
 */
namespace ZenmeBex.Web.Models
{
    using ZenmeBex.Rules;
    using System.Collections.Generic;

    public class Condition
    {
        public string Relation { get; set; }
        public Operator Operator { get; set; }
        public Field Identifier { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Value { get; set; }
        public IList<long> Entities { get; set; }
    }

    public class Action
    {
        public Actions Identifier { get; set; } 
        public long LongValue { get; set; }  
        public string StringValue { get; set; }
        public string StringValue2 { get; set; }
        public string StringValue3 { get; set; }
    }

    public class RuleEditViewModel
    {
        public int Id { get; set; }
        public RuleContext Context { get; set; }
        public string Name { get; set; }
        public IList<Condition> Conditions { get; set; }
        public IList<Action> Actions { get; set; }
    }
}
