using System;
using System.Linq;

namespace ZenmeBex.Web.License
{
    /// <summary>
    /// A check code over a text, written with the given characters and at least minLength of them.
    /// </summary>
    public class CheckSum
    {
        private readonly char[] _validChars;
        private readonly int _minLength;

        public CheckSum(char[] validChars, int minLength)
        {
            _validChars = validChars;
            _minLength = minLength;
        }

        /// <summary>
        /// Each character of the text is weighted by its position; the sum, taken modulo the
        /// number of codes of minLength characters, is written in base validChars.Length.
        /// </summary>
        public string Compute(string text)
        {
            long modulus = (long)Math.Pow(_validChars.Length, _minLength);
            long sum = text.Select((c, i) => (long)c * (i + 1)).Sum() % modulus;

            var code = new char[_minLength];
            for (int i = _minLength - 1; i >= 0; i--)
            {
                code[i] = _validChars[sum % _validChars.Length];
                sum /= _validChars.Length;
            }
            return new string(code);
        }
    }
}
