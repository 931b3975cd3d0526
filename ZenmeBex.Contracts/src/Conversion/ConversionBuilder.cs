/*
 * Turns a text configuration into a pipeline of string transforms and runs it. ConversionBuilder
 * splits the configuration on '+' into chains and each chain on ';' into steps written as
 * Name(argument). Each name is mapped through the Convertors enum and ToConvertor to one
 * ITextConversion, and the chains are wrapped in a Converter. At run time every chain starts from
 * the same input, its steps run in order, and the chain results are joined. The last built
 * converter and its configuration text sit in static fields, so repeated Get calls with the same
 * text reuse it.
 */
using System.Linq;

namespace ZenmeBex.Contracts.Conversion {
    /// <summary>
    /// Parses the whole input as a 64-bit integer in the source base and writes it in the
    /// destination base, uppercased; for Dec2Hex, "255" becomes "FF". System.Convert accepts only
    /// bases 2, 8, 10 and 16, and text that is not a number in the source base, or is too long for
    /// a long, throws.
    /// </summary>
    class ChangeNumeralSystem : ITextConversion {
        private readonly int _source;
        private readonly int _destination;

        public ChangeNumeralSystem(int source, int destination) {
            _source = source;
            _destination = destination;
        }

        public string Convert(string input) {
            return System.Convert.ToString(System.Convert.ToInt64(input, _source), _destination).ToUpperInvariant();
        }
    }

    /// <summary>
    /// Removes the parameter text once from the chosen end, only if the input starts or ends with
    /// it; Strip removes it repeatedly. Any direction other than Left is handled as the right end.
    /// </summary>
    class Cut : ITextConversion {
        private readonly string _cut;
        private readonly Direction _direction;

        public Cut(Direction direction, string pars) {
            _direction = direction;
            _cut = pars;
        }

        public string Convert(string input) {
            if(_direction==Direction.Left) {
                return input.StartsWith(_cut) ? input.Substring(_cut.Length) : input;
            }

            return input.EndsWith(_cut) ? input.Substring(0, input.Length - _cut.Length) : input;
        }
    }

    /// <summary>
    /// Reads the input as two-digit decimal numbers and writes each one in lowercase hex with no
    /// zero padding. So "1015" gives "a" + "f" = "af", while "99" gives "63". Odd-length input is
    /// returned unchanged, and a pair that is not a number makes int.Parse throw.
    /// </summary>
    class DecValue2Hex : ITextConversion {
        public string Convert(string input) {
            var output = input;

            if(input.Length%2==0) {
                var builder = new System.Text.StringBuilder();
                for(var i = 0; i<input.Length; i += 2) {
                    builder.Append(System.Convert.ToString(int.Parse(input.Substring(i, 2)), 16));
                }

                output = builder.ToString();
            }

            return output;
        }
    }

    class Hex2Ascii : ITextConversion {
        /// <summary>
        /// Accepts 1 to 16 characters from 0-9 and A-F; it is checked after uppercasing, so
        /// lowercase hex passes too.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex PatLogin = new System.Text.RegularExpressions.Regex("^[0-9A-F]{1,16}$");

        /// <summary>
        /// If the uppercased input matches, each character is replaced by its character code in
        /// lowercase hex, so "A1" becomes "41" + "31" = "4131". Otherwise the uppercased input is
        /// returned as it is.
        /// </summary>
        public string Convert(string input) {
            input = input.ToUpperInvariant();

            var output = input;

            if(PatLogin.Match(input).Success) {
                var result = new System.Text.StringBuilder(input.Length * 2);
                foreach(var c in input.ToCharArray()) {
                    result.Append(System.Convert.ToString(c, 16));
                }

                output = result.ToString();
            }

            return output;
        }
    }

    /// <summary>
    /// Writes each hex digit as its decimal value padded to two digits, so "AF" becomes "1015";
    /// DecValue2Hex reads that form back as "af". A non-hex character makes ToInt16 throw, and
    /// Converter then returns the unchanged input.
    /// </summary>
    class Hex2DecValue : ITextConversion {
        public string Convert(string input) {
            var convert = new System.Text.StringBuilder();
            for(var i = 0; i<input.Length; i++) {
                var item = System.Convert.ToInt16(input.Substring(i, 1), 16);
                convert.Append(item<10 ? "0"+item : item.ToString());
            }

            return convert.ToString();
        }
    }

    /// <summary>
    /// Appends the XOR of all hex byte pairs of the input: "0102" gives 1 ^ 2 = 3, so the result is
    /// "010203". Empty input gives "00", and an odd length makes the last Substring(i, 2) throw.
    /// </summary>
    class Lrc : ITextConversion {
        public string Convert(string input) {
            var result = input;
            var number = 0;
            for(var i = 0; i<input.Length; i += 2) {
                var number1 = System.Convert.ToInt32(input.Substring(i, 2), 16);
                number = number^number1;
            }

            // The zero prefix keeps the checksum two lowercase hex digits wide when it is below
            // 16, for example 3 becomes "03".
            result = result+(number<16 ? "0" : "")+System.Convert.ToString(number, 16);

            return result;
        }
    }

    /// <summary>
    /// Pads the input with a sign text up to a count, on the left or the right; with
    /// LeftPadding(0,8), "123" becomes "00000123".
    /// </summary>
    class Padding : ITextConversion {
        private readonly Direction _direction;
        private readonly int _count;
        private readonly string _sign;

        /// <summary>
        /// The parameter is "sign,count", for example "0,8"; without a comma, Substring(0, -1)
        /// throws. Spaces around the sign are cut, but a sign of spaces alone pads with them.
        /// </summary>
        internal Padding(Direction direction, string pars) {
            _direction = direction;
            var i = pars.IndexOf(",");
            var sign = pars.Substring(0, i);
            _sign = string.IsNullOrWhiteSpace(sign) ? sign : sign.Trim();
            // The count is the text after the first comma. A non-number there makes int.Parse
            // throw while Create builds the chain, so the error comes out of Create or Get, not
            // out of Convert.
            _count = int.Parse(pars.Substring(i+1).Trim());
        }

        /// <summary>
        /// Adds the whole sign text on each pass, so a sign longer than one character can carry the
        /// result past the count. An empty sign leaves the input as it is.
        /// </summary>
        public string Convert(string input) {
            var padding = _direction==Direction.Left ? _sign : "";
            // Stops as soon as the length reaches the count, so input that is already that long or
            // longer is left as it is.
            while(_sign.Length>0&&_count>input.Length) {
                input = padding+input+(_direction==Direction.Right ? _sign : "");
            }

            return input;
        }
    }

    /// <summary>
    /// Parses the input in the given base, shifts the 64-bit value by the parameter count and
    /// writes it back in that base. LeftHexShift(4) turns "1F" into 0x1F0, written "1f0" because
    /// hex output is lowercase.
    /// </summary>
    class Shift : ITextConversion {
        private readonly Direction _direction;
        private readonly int _system;
        private readonly int _count;

        public Shift(Direction direction, int system, string pars) {
            _direction = direction;
            _system = system;
            _count = int.Parse(pars);
        }

        public string Convert(string input) {
            var result = System.Convert.ToInt64(input, _system);
            // C# masks a long shift count to its low six bits, so a count of 64 shifts by 0; a
            // right shift of a negative value keeps the sign.
            result = _direction==Direction.Left ? result<<_count : result>>_count;
            return System.Convert.ToString(result, _system);
        }
    }

    /// <summary>
    /// Takes "from,to" and splits only at the first comma, so the replacement may itself contain
    /// commas. With no comma, or a comma at position 0, the whole parameter is the text to remove,
    /// because _dest stays empty.
    /// </summary>
    class Replace : ITextConversion {
        private readonly string _source;
        private readonly string _dest = string.Empty;

        public Replace(string pars) {
            var delimiterPos = pars.IndexOf(',');
            if(delimiterPos>0) {
                _source = pars.Substring(0, delimiterPos);
                _dest = pars.Substring(delimiterPos+1);
            }
            else {
                _source = pars;
            }
        }

        public string Convert(string input) {
            // An empty search text makes string.Replace throw ArgumentException, which Converter
            // catches and answers with the unchanged input.
            return input.Replace(_source, _dest);
        }
    }

    /// <summary>
    /// Reverses single characters; Reverse2 instead keeps two-character pairs intact.
    /// </summary>
    class Reverse : ITextConversion {
        public string Convert(string input) {
            var charArray = input.ToCharArray();
            System.Array.Reverse(charArray);
            return new string(charArray);
        }
    }

    /// <summary>
    /// Reverses the order of two-character pairs and keeps each pair's characters in place:
    /// "1A2B3C" becomes "3C2B1A". Odd-length input is returned unchanged.
    /// </summary>
    class Reverse2 : ITextConversion {
        public string Convert(string input) {
            var output = new System.Text.StringBuilder(input.Length);
            if(input.Length%2==0) {
                // Walks from the end down to 0 in steps of two, appending the pair that ends at i.
                for(var i = input.Length; i>0; i -= 2) {
                    output.Append(input.Substring(i-2, 2));
                }
            }
            else {
                var input1 = input;
                output.Append(input1);
            }

            return output.ToString();
        }
    }

    /// <summary>
    /// Replaces each character with its partner in the table, so "1A" becomes "85". The table is
    /// its own inverse: 1 maps to 8 and 8 maps back to 1. Only the uppercase characters 0-9 and A-F
    /// are keys, so any other character throws KeyNotFoundException.
    /// </summary>
    class SignReverse : ITextConversion {
        private static readonly System.Collections.Generic.IDictionary<string, string> ConversionTable =
            new System.Collections.Generic.Dictionary<string, string> {
                { "0", "0" },
                { "1", "8" },
                { "2", "4" },
                { "3", "C" },
                { "4", "2" },
                { "5", "A" },
                { "6", "6" },
                { "7", "E" },
                { "8", "1" },
                { "9", "9" },
                { "A", "5" },
                { "B", "D" },
                { "C", "3" },
                { "D", "B" },
                { "E", "7" },
                { "F", "F" }
            };

        public string Convert(string input) {
            var output = new System.Text.StringBuilder(input.Length);
            foreach(var t in input) {
                // t + "" turns the char into a one-character string key.
                output.Append(ConversionTable[t+""]);
            }

            return output.ToString();
        }
    }

    /// <summary>
    /// Removes the parameter text repeatedly from one end: LeftStrip with "0" turns "00012" into
    /// "12", where Cut would give "0012".
    /// </summary>
    class Strip : ITextConversion {
        private readonly string _strip;
        private readonly Direction _direction;

        public Strip(Direction direction, string pars) {
            _strip = pars;
            _direction = direction;
        }

        public string Convert(string input) {
            return _direction==Direction.Left ? LeftStrip(input) : RightStrip(input);
        }

        /// <summary>
        /// An empty strip text is never removed, on either side: StartsWith("") is always true.
        /// </summary>
        private string LeftStrip(string input) {
            while(_strip.Length>0&&input.StartsWith(_strip)) {
                input = input.Substring(_strip.Length);
            }

            return input;
        }

        private string RightStrip(string input) {
            while(_strip.Length>0&&input.EndsWith(_strip)) {
                input = input.Substring(0, input.Length-_strip.Length);
            }

            return input;
        }
    }

    /// <summary>
    /// Ignores its input and returns the parameter. In a chain like Const(X)+Reverse, input "ab"
    /// yields "X" + "ba" = "Xba".
    /// </summary>
    class Const : ITextConversion {
        private readonly string _const;

        public Const(string par) {
            _const = par;
        }

        public string Convert(string input) {
            return _const;
        }
    }

    /// <summary>
    /// Buduje obiekt przetwarzający ciąg znaków na podstawie wczytanej konfiguracji.
    /// </summary>
    public class ConversionBuilder {
        /// <summary>
        /// The cache holds one configuration for the whole process. Get rebuilds whenever the text
        /// differs from the last stored one, so alternating between two configurations rebuilds on
        /// every call.
        /// </summary>
        private static string _lastConfiguration;
        private static ITextConversion _converter;

        /// <summary>
        /// Tworzy obiekt przetwarzający ciąg znaków.
        /// </summary>
        /// <param name="conversion">Wczytanie konfiguracji przekształcania argumentu</param>
        /// <returns>Zwraca obiekt przetwarzający ciąg znaków. Jeśli nie wczytano konfiguracji, to zwraca puste przejście.</returns>
        public static ITextConversion Get(string conversion) {
            // Parse errors from Create, such as an unknown step name or a bad argument, come out
            // of Get as exceptions; only running a converter is guarded.
            if(_converter==null||_lastConfiguration!=conversion) {
                _converter = Create(conversion);
            }

            return _converter ?? new Identity();
        }

        /// <summary>
        /// Tworzy obiekt przetwarzający ciąg znaków.
        /// </summary>
        /// <param name="conversion">Wczytanie konfiguracji przekształcania argumentu</param>
        /// <param name="storeConfiguration">Czy pamiętać dla zapytań</param>
        /// <returns>Zwraca obiekt przetwarzający ciąg znaków. Jeśli nie wczytano konfiguracji, to zwraca puste przejście.</returns>
        public static ITextConversion Create(string conversion, bool storeConfiguration=true) {
            var chains = new System.Collections.Generic.List<System.Collections.Generic.IList<ITextConversion>>();
            // Splitting on '+' and then on ';' happens before parentheses are read, so no argument
            // can contain '+' or ';'. A null configuration throws here, and an empty one reaches
            // Enum.Parse with an empty name, which throws.
            foreach(var chain in conversion.Split(new[] { '+' })) {
                chains.Add(CreateConversion(chain.Trim()));
            }

            var converter = new Converter(chains);
            // With storeConfiguration false, a converter is built without touching the cache that
            // Get reads.
            if(storeConfiguration) {
                _lastConfiguration = conversion;
                _converter = converter;
            }

            return converter;
        }

        /// <summary>
        /// Turns one chain into steps in written order: "LeftPadding(0,8);UpperCase" gives a
        /// Padding with argument "0,8", followed by an UpperCase.
        /// </summary>
        private static System.Collections.Generic.List<ITextConversion> CreateConversion(string conversion) {
            var result = new System.Collections.Generic.List<ITextConversion>();
            foreach(var sub in conversion.Split(new[] { ';' })) {
                var argStart = sub.IndexOf("(", System.StringComparison.InvariantCultureIgnoreCase);
                var action = argStart>0 ? sub.Substring(0, argStart) : sub;
                // The argument is everything between the first '(' and the last character, which
                // is taken to be ')'. A step written "Name(" gives a length of -1, and Substring
                // throws.
                var arg = argStart>0 ? sub.Substring(argStart+1, sub.Length-argStart-2) : string.Empty;
                // Enum.Parse is case-sensitive here. A number string is accepted even when no
                // Convertors member has that value, and ToConvertor then returns Identity for it.
                var method = (Convertors) System.Enum.Parse(typeof(Convertors), action);

                result.Add(method.ToConvertor(arg));
            }

            return result;
        }
    }

    /// <summary>
    /// Runs every chain on the original input, not on the previous chain's output, and joins the
    /// results in chain order. A configuration without '+' is a single chain, so the output is that
    /// chain's result alone.
    /// </summary>
    class Converter : ITextConversion {
        private readonly System.Collections.Generic.IList<System.Collections.Generic.IList<ITextConversion>> _chains;

        public Converter(System.Collections.Generic.IList<System.Collections.Generic.IList<ITextConversion>> chains) {
            _chains = chains;
        }

        public string Convert(string input) {
            try {
                var result = new System.Text.StringBuilder();
                foreach(var chain in _chains) {
                    // Aggregate gives each step the previous step's output, starting from the
                    // input.
                    result.Append(chain.Aggregate(input, (current, conversion) => conversion.Convert(current)));
                }

                return result.ToString();
            }
            catch(System.Exception) {
                return input;
            }
        }
    }

    static class ConvertorsHelper {
        /// <summary>
        /// Creates a new instance for each step name, passing the numeral base it needs. The Dec,
        /// Hex and Oct conversions become ChangeNumeralSystem with a base pair, Hex-named steps
        /// pass 16, Decimal-named steps and the plain shifts pass 10, and BinaryAnd passes 2.
        /// Converters without parameters ignore pars, and an enum value without a case gets
        /// Identity.
        /// </summary>
        public static ITextConversion ToConvertor(this Convertors convertor, string pars) {
            switch(convertor) {
                case Convertors.ASCII2Hex:
                    return new Ascii2Hex(pars);

                case Convertors.BinaryAnd:
                    return new And(2, pars);

                case Convertors.Const:
                    return new Const(pars);

                case Convertors.Dec2Hex:
                    return new ChangeNumeralSystem(10, 16);

                case Convertors.DecimalAdd:
                    return new Add(10, pars);

                case Convertors.DecimalAnd:
                    return new And(10, pars);

                case Convertors.DecValue2Hex:
                    return new DecValue2Hex();

                case Convertors.Hex2ASCII:
                    return new Hex2Ascii();

                case Convertors.Hex2Dec:
                    return new ChangeNumeralSystem(16, 10);

                case Convertors.Hex2DecValue:
                    return new Hex2DecValue();

                case Convertors.Hex2Oct:
                    return new ChangeNumeralSystem(16, 8);

                case Convertors.HexAdd:
                    return new Add(16, pars);

                case Convertors.HexAnd:
                    return new And(16, pars);

                case Convertors.LeftAppend:
                    return new Append(Direction.Left, pars);

                case Convertors.LeftCut:
                    return new Cut(Direction.Left, pars);

                case Convertors.LeftHexShift:
                    return new Shift(Direction.Left, 16, pars);

                case Convertors.LeftPadding:
                    return new Padding(Direction.Left, pars);

                case Convertors.LeftShift:
                    return new Shift(Direction.Left, 10, pars);

                case Convertors.LeftStrip:
                    return new Strip(Direction.Left, pars);

                case Convertors.LowerCase:
                    return new LowerCase();

                case Convertors.LRC:
                    return new Lrc();

                case Convertors.Oct2Hex:
                    return new ChangeNumeralSystem(8, 16);

                case Convertors.Replace:
                    return new Replace(pars);

                case Convertors.Reverse:
                    return new Reverse();

                case Convertors.Reverse2:
                    return new Reverse2();

                case Convertors.RightAppend:
                    return new Append(Direction.Right, pars);

                case Convertors.RightCut:
                    return new Cut(Direction.Right, pars);

                case Convertors.RightHexShift:
                    return new Shift(Direction.Right, 16, pars);

                case Convertors.RightPadding:
                    return new Padding(Direction.Right, pars);

                case Convertors.RightShift:
                    return new Shift(Direction.Right, 10, pars);

                case Convertors.RightStrip:
                    return new Strip(Direction.Right, pars);

                case Convertors.SignReverse:
                    return new SignReverse();

                case Convertors.Substring:
                    return new Substring(pars);

                case Convertors.Swap12785634:
                    return new Swap12785634();

                case Convertors.SwapPair:
                    return new SwapPair();

                case Convertors.UpperCase:
                    return new UpperCase();

                default:
                    return new Identity();
            }
        }
    }

    /// <summary>
    /// Returns its input; ToConvertor uses it for any value without a case.
    /// </summary>
    class Identity : ITextConversion {
        public string Convert(string input) {
            return input;
        }
    }

    class LowerCase : ITextConversion {
        public string Convert(string input) {
            return input.ToLowerInvariant();
        }
    }

    /// <summary>
    /// Takes "start,end" or a single number. A negative start counts back from the end, and an end
    /// at or below zero is measured from the end, so 0 means the end and "1,-1" drops the first and
    /// last characters. One positive n keeps the first n characters, one negative -n keeps the last
    /// n, and 0 keeps everything.
    /// </summary>
    class Substring : ITextConversion {
        private readonly int _start;
        private readonly int _end;

        public Substring(string pars) {
            var delimiterPos = pars.IndexOf(',');
            // A comma at position 0 falls to the single-number branch, where int.Parse fails on
            // the comma.
            if(delimiterPos>0) {
                _start = int.Parse(pars.Substring(0, delimiterPos).Trim());
                _end = int.Parse(pars.Substring(delimiterPos+1).Trim());
            }
            else {
                var v = int.Parse(pars);
                // For "-3", start is -3 and end is 0, which Convert turns into Length - 3 and
                // Length.
                _start = v>0 ? 0 : v;
                _end = v>0 ? v : 0;
            }
        }

        public string Convert(string input) {
            // Start is clamped into 0..Length, but end is only capped from above. An end that
            // falls before start, or a negative end larger than the length, gives a negative
            // count, Substring throws, and Converter returns the unchanged input.
            var start = _start<0 ? System.Math.Max(input.Length+_start, 0) : System.Math.Min(_start, input.Length);
            var end = _end<=0 ? input.Length+_end : System.Math.Min(_end, input.Length);

            return input.Substring(start, (end-start));
        }
    }

    /// <summary>
    /// Treats the first eight characters as four pairs and outputs pairs 1, 4, 3, 2, so "11223344"
    /// becomes "11443322". Characters after the eighth are dropped, and shorter input throws.
    /// </summary>
    class Swap12785634 : ITextConversion {
        public string Convert(string input) {
            return string.Format("{0}{1}{2}{3}", input.Substring(0, 2), input.Substring(6, 2), input.Substring(4, 2), input.Substring(2, 2));
        }
    }

    /// <summary>
    /// Swaps the two characters inside each pair, so "1A2B" becomes "A1B2"; odd-length input is
    /// returned unchanged.
    /// </summary>
    class SwapPair : ITextConversion {
        public string Convert(string input) {
            var output = input;
            if(output.Length%2==0) {
                var builder = new System.Text.StringBuilder(input);
                for(var i = 0; i<input.Length; i += 2) {
                    var orginal = builder[i+1];
                    builder[i+1] = builder[i];
                    builder[i] = orginal;
                }

                output = builder.ToString();
            }

            return output;
        }
    }

    class UpperCase : ITextConversion {
        public string Convert(string input) {
            return input.ToUpperInvariant();
        }
    }
}
