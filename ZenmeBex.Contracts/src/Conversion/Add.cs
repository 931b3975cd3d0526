/*
 * Adds a fixed decimal amount to a number written in base _system and returns the sum in that
 * base.
 */
using System;

namespace ZenmeBex.Contracts.Conversion
{
    class Add : ITextConversion
    {
        private readonly int _system;
        private readonly long _value;

        public Add(int system, string pars)
        {
            _system = system;
            _value = long.Parse(pars);
        }

        public string Convert(string input)
        {
            // With base 16 and parameter "10", input "ff" becomes 255 + 10 and comes back as
            // "109".
            return System.Convert.ToString(System.Convert.ToInt64(input, _system) + _value, _system);
        }
    }
}
