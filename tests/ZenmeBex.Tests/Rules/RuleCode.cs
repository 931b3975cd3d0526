/*
 * Helpers that build Windows Workflow rules from CodeDom trees, evaluated against a rule context
 * in which this refers to the context. They also create a unique temp directory for rule files.
 */
using System;
using System.CodeDom;
using System.IO;
using System.Workflow.Activities.Rules;

namespace ZenmeBex.Tests.Rules
{
    /// <summary>
    /// Builds rules as CodeDom over the rule context, the way 016's RuleEncoder does, and keeps a
    /// temporary rules directory for RuleHolder.
    /// </summary>
    internal static class RuleCode
    {
        /// <summary>
        /// Each then-statement becomes a RuleStatementAction, in the given order; else actions are
        /// left empty for the caller to add.
        /// </summary>
        public static Rule Rule(string name, CodeExpression condition, params CodeStatement[] then)
        {
            var rule = new Rule { Name = name, Condition = new RuleExpressionCondition { Expression = condition } };
            foreach (var statement in then)
            {
                rule.ThenActions.Add(new RuleStatementAction { CodeDomStatement = statement });
            }
            return rule;
        }

        public static CodeExpression This(string property)
        {
            return new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), property);
        }

        /// <summary>
        /// Every argument is wrapped as a CodePrimitiveExpression, so only primitive values such as
        /// strings, numbers and booleans fit.
        /// </summary>
        public static CodeExpression Call(CodeExpression target, string method, params object[] args)
        {
            var invoke = new CodeMethodInvokeExpression(target, method);
            foreach (var arg in args)
            {
                invoke.Parameters.Add(new CodePrimitiveExpression(arg));
            }
            return invoke;
        }

        public static CodeExpression Compare(CodeExpression left, CodeBinaryOperatorType type, object right)
        {
            return new CodeBinaryOperatorExpression(left, type, new CodePrimitiveExpression(right));
        }

        /// <summary>
        /// Assigns a primitive to a context property, as in this.Reject = true.
        /// </summary>
        public static CodeStatement Set(string property, object value)
        {
            return new CodeAssignStatement(This(property), new CodePrimitiveExpression(value));
        }

        /// <summary>
        /// Calls a context method for its effect and discards any result.
        /// </summary>
        public static CodeStatement Do(string method, params object[] args)
        {
            return new CodeExpressionStatement(Call(new CodeThisReferenceExpression(), method, args));
        }

        public static string TempDir()
        {
            // A new GUID in the name keeps each test's directory separate; the tests delete it in
            // Dispose.
            var dir = Path.Combine(Path.GetTempPath(), "zenmebex-rules-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
