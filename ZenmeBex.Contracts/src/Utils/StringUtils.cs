using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ZenmeBex.Contracts.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// FormD splits accented letters into a base letter plus combining marks, which are dropped
        /// before recomposing with FormC. "ł" and "Ł" do not decompose, so they are replaced by
        /// hand. Example: "Łódź" becomes "Lodz".
        /// </summary>
        public static string RemoveDiacritics(this string input) 
        {
            var normalizedString = input.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var sign in normalizedString.Select(sign => new { sign, uc = CharUnicodeInfo.GetUnicodeCategory(sign) }).Where(@t => @t.uc != UnicodeCategory.NonSpacingMark).Select(@t => @t.sign))
                stringBuilder.Append(sign);

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC).Replace("ł", "l").Replace("Ł", "L"); ;
        }

        public static string RemoveDiacriticsAndSpaces(this string input)
        {
            return input.RemoveDiacritics().Replace(" ", "_");
        }

        /// <summary>
        /// Joins all matches with commas. With capture groups, groups 1..n of each match are
        /// concatenated; without them, the whole match is used. Example: "a1b2" with "[0-9]" gives
        /// "1,2".
        /// </summary>
        public static string Extract(this string input, string regex, bool defaultInput = false)
        {
            var result = new StringBuilder();
            var match = Regex.Match(input, regex);

            while (match.Success)
            {
                if (match.Groups.Count == 1)
                    result.Append(match.Groups[0].Value);
                else
                {
                    for (var i = 1; i < match.Groups.Count; i++)
                    {
                        result.Append(match.Groups[i].Value);
                    }
                }
                match = match.NextMatch();
                if (match.Success)
                    result.Append(",");
            }
            if (result.Length > 0)
                return result.ToString();
            
            // No match gives the input itself when defaultInput is set, otherwise an empty string.
            return defaultInput ? input : string.Empty;
        }

        public static string MaxLength(this string input, int maxLength)
        {
            return input.Length > maxLength ? input.Substring(0, maxLength) : input;
        }

        /// <summary>
        /// First cuts to maxLength characters, then cuts the UTF-8 bytes to maxLength if still too
        /// long.
        /// </summary>
        public static string MaxBytes(this string input, int maxLength)
	    {
		    var output = input.MaxLength(maxLength);

            var bytes = Encoding.UTF8.GetBytes(output);
            if (bytes.Length > maxLength)
		    {
			    var length = maxLength;
			    // A byte whose top two bits are 10 continues a multibyte sequence, so the cut moves
			    // back to the start of that sequence to avoid leaving it without its tail.
			    while (length > 0 && (bytes[length] & 192) == 128)
				    length--;

			    output = Encoding.UTF8.GetString(bytes, 0, length);
            }
		
		    return output;
	    }

        /// <summary>
        /// With json, doubled backslashes are collapsed first. Only a doubled backslash before n or
        /// r then becomes a real line break.
        /// </summary>
        public static string ReplaceEscaping(this string input, bool json = false)
        {
            if (json)
                input = input.Replace("\\\\", "\\");

            if (!input.Contains("\\\\"))
                return input;

            return input
                .Replace("\\\\n", "\n")
                .Replace("\\\\r", "\r");
        }

        /// <summary>
        /// Fixed culture so title casing does not depend on the thread culture.
        /// </summary>
        private static readonly CultureInfo Ci = new CultureInfo("en-US");

        public static string ToTitleCase(this string str)
        {
            // Lowered first because ToTitleCase leaves all-uppercase words unchanged; "JOHN DOE"
            // becomes "John Doe".
            return Ci.TextInfo.ToTitleCase(str.ToLower());
        }

        public static string ToPath(this string path)
        {
            // Null and empty paths are returned unchanged; "share" becomes "\share".
            if (!String.IsNullOrEmpty(path) && !path.StartsWith("\\"))
                path = String.Format("\\{0}", path);

            return path;
        }

        /// <summary>
        /// The last segment of a path, either separator: "a/b/c" and "a\\b\\c" give "c".
        /// </summary>
        public static string LastPartOfPath(this string path)
        {
            return path?.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        }

        /// <summary>
        /// Removes a leading prefix: "http://a/sites/b".TrimStart("http://a") gives "/sites/b";
        /// a string that does not start with it stays as it is.
        /// </summary>
        public static string TrimStart(this string input, string prefix)
        {
            return !string.IsNullOrEmpty(prefix) && input != null && input.StartsWith(prefix) ? input.Substring(prefix.Length) : input;
        }

        public static string ReplaceIp(this string input, string hostname)
        {
            // Any four dot-separated groups of one to three digits match, without a range check,
            // and every occurrence is replaced.
            var regex = new Regex("[0-9]{1,3}(\\.[0-9]{1,3}){3}");
            return regex.Replace(input, hostname);
        }

        /// <summary>
        /// An IPv4 address in dotted form (four numbers of 0 to 255) or an IPv6 address.
        /// </summary>
        public static bool IsCorrectIp(string input)
        {
            System.Net.IPAddress address;
            if (string.IsNullOrEmpty(input) || !System.Net.IPAddress.TryParse(input, out address))
            {
                return false;
            }
            return address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 || input.Split('.').Length == 4;
        }

        /// <summary>
        /// A host name ("server", "print.example.com"); an address is not one.
        /// </summary>
        public static bool IsCorrectDns(string input)
        {
            return !string.IsNullOrEmpty(input) && Uri.CheckHostName(input) == UriHostNameType.Dns;
        }

        /// <summary>
        /// The text with every character replaced by '*', for logs (a password).
        /// </summary>
        public static string Mask(this string input)
        {
            return input == null ? null : new string('*', input.Length);
        }

        public static string ByteArrayToString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);
            // Two lowercase hex digits per byte, so {0x0A, 0xFF} gives "0aff".
            foreach (var b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// The address with the protocol in front unless it has one: "server/scan".AddProtocol("ftp")
        /// gives "ftp://server/scan".
        /// </summary>
        public static string AddProtocol(this string address, string protocol)
        {
            return address.Contains("://") ? address : string.Format("{0}://{1}", protocol, address);
        }
    }
}
