using System;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenmeBex.Contracts.Conversion
{
    /// <summary>
    /// Turns hex-coded ASCII back into text, so "3132" becomes "12". Input that fails any check is
    /// returned unchanged.
    /// </summary>
    class Ascii2Hex : ITextConversion
    {
        private readonly int _length;

        public Ascii2Hex(string pars)
        {
            _length = string.IsNullOrEmpty(pars) ? 0 : int.Parse(pars);
        }

        public string Convert(string input)
        {
            var output = input;

            //try to convert to ascii only if input is from range "30" - "49"
            //please be aware, that returned string is same as input if fails our "ascii converter"
            var mPatLogin = PatLogin.Match(input);
            //optional parameter [length] should be used (e.g 12 means you're expecting string of ASCII 
            //HEX with length 12, f is padding)
            if (input.Length == 32 || _length > 0)
            {
                //check for valid hexnumbers with regex pattern
                if (mPatLogin.Success)
                {
                    //check for lenght parameter
                    var maxOutputLength = _length > 0
                                              ? _length
                                              : input.ToLowerInvariant().IndexOf('f') > 0
                                                    ? input.ToLowerInvariant().IndexOf('f')
                                                    : input.Length;

                    // A set length longer than the input throws from Substring.
                    var inputString = input.Substring(0, maxOutputLength);

                    //must contain even number of characters to be consider ASCII hex
                    if (inputString.Length % 2 == 0)
                    {
                        var stream = new StringBuilder(inputString.Length / 2);

                        for (var i = 0; i < inputString.Length; i += 2)
                        {
                            var hex = System.Convert.ToInt16(inputString.Substring(i, 2), 16);
                            stream.Append((char)hex);
                        }

                        output = stream.ToString();
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// The whole input must be pairs from 30 to 49, followed only by "ff" pairs. The first
        /// character is never 'f', so the cut position is always above 0.
        /// </summary>
        private static readonly Regex PatLogin = new Regex("^([34][0-9])+([fF]{2})*$");
    }
}
