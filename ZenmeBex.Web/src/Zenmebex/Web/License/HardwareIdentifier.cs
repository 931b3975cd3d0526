using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZenmeBex.Web.License
{
    /// <summary>
    /// The key of this computer that a license is bound to: groups of characters derived from the
    /// machine name and the processor count, followed by a check code.
    /// </summary>
    public static class HardwareIdentifier
    {
        private static readonly CheckSumAppender _checksum = new CheckSumAppender
            (separator: "-", checksum: new CheckSum(validChars: LicenseConstants.ValidCharacters.ToCharArray(), minLength: 4));

        public static string ForCurrentComputer()
        {
            string machine = $"{Environment.MachineName}|{Environment.ProcessorCount}";
            byte[] hash;
            using (var sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(machine));
            }

            string chars = LicenseConstants.ValidCharacters;
            string key = new string(hash.Take(16).Select(b => chars[b % chars.Length]).ToArray());
            // Four groups of four characters: XXXX-XXXX-XXXX-XXXX
            string grouped = string.Join("-", Enumerable.Range(0, 4).Select(i => key.Substring(i * 4, 4)));
            return _checksum.Append(grouped);
        }

        public static bool IsCheckSumValid(string key)
        {
            return _checksum.Verify(key);
        }

        public static bool IsValidForCurrentComputer(string key)
        {
            return key == ForCurrentComputer();
        }
    }
}
