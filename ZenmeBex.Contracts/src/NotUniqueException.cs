/*
 * Exception carrying the name and value of a field that failed a uniqueness check; no message is
 * passed to the base class.
 */
using System;

namespace ZenmeBex.Contracts
{
    public class NotUniqueException : Exception
    {
        public string Field { get; private set; }
        public string Value { get; private set; }

        public NotUniqueException(string field, string value)
        {
            Field = field;
            Value = value;
        }
    }
}
