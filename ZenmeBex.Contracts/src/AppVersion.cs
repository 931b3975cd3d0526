/*
 * Holds a two-part application version, parses it from text such as "v1.2" or "1.2.3", and orders
 * versions through one number built from both parts.
 */
using System;
using System.Text.RegularExpressions;

namespace ZenmeBex.Contracts
{
    public class AppVersion : IComparable<AppVersion>
    {
        public int Major { get; set; }

        public int Minor { get; set; }

        public AppVersion(int major, int minor)
        {
            Major = major;
            Minor = minor;
        }

        /// <summary>
        /// Folds both parts into one integer, e.g. 2.5 gives 205; Parse allows at most two digits
        /// per part, so parsed versions never collide.
        /// </summary>
        public int Canonize()
        {
            return 100 * Major + Minor;
        }

        public int CompareTo(AppVersion other)
        {
            // Subtracts this value from the other's, so 1.2 compared with 1.3 is positive and an
            // ascending sort puts newer versions first.
            return other.Canonize() - Canonize();
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is AppVersion)
            {
                AppVersion other = (AppVersion)obj;
                result = Major == other.Major && Minor == other.Minor;
            }
            return result;
        }

        public static AppVersion Parse(string version)
        {
            AppVersion result = null;
            // Only the first two parts are kept, so "v3.14.2" yields 3 and 14; text that does not
            // match gives null.
            if (Regex.IsMatch(version, "^\\s*v?[0-9]{1,2}(\\.[0-9]{1,2})+(\\.|\\s*$)"))
            {
                string[] vTab = version.Split('.');
                int major = int.Parse(vTab[0].Replace("v", ""));
                int minor = int.Parse(vTab[1]);
                result = new AppVersion(major, minor);
            }
            return result;
        }
    }
}
