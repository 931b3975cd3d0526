/*
 * Puts a fixed string in front of the input or after it, depending on the direction.
 */
using System;

namespace ZenmeBex.Contracts.Conversion
{
    class Append : ITextConversion
    {
        private readonly Direction _direction;
        private readonly string _signs;

        public Append(Direction direction, string pars)
        {
            _direction = direction;
            _signs = pars;
        }

        public string Convert(string input)
        {
            // Only Direction.Left prepends; every other direction value appends.
            return _direction == Direction.Left ? _signs + input : input + _signs;
        }
    }
}
