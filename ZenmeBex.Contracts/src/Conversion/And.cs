/*
 * Applies a bitwise AND mask to a number, reading both the mask and the input in base _system.
 */
using System;

namespace ZenmeBex.Contracts.Conversion
{
    class And : ITextConversion
    {
        private readonly int _system;
        private readonly long _mask;

        public And(int system, string pars)
        {
            _system = system;
            _mask = System.Convert.ToInt64(pars, _system);
        }

        public string Convert(string input)
        {
            // With base 2 and mask "1100", input "1010" gives "1000".
            return System.Convert.ToString(System.Convert.ToInt64(input, _system) & _mask, _system);
        }
    }
}
