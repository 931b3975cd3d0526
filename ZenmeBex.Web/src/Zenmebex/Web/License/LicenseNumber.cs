/*
 * Generates license numbers from a prefix, a year digit, the week of the year and random digits,
 * then appends a checksum over the digit alphabet. IsValid checks the checksum with the same
 * appender.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;

using NLog;
using System.Linq;
using Microsoft.Win32;
using System.Management;

namespace ZenmeBex.Web.License
{
    public class LicenseNumber
    {
		private const string ValidChars = "0123456789";

		private static readonly CheckSumAppender _checksum = new CheckSumAppender
				(separator: "-", checksum: new CheckSum(validChars: ValidChars.ToCharArray(), minLength: 4));

		private static readonly RandomNumberGenerator _rng = RandomNumberGenerator.Create();

		public string Prefix { get; set; }

		public int Year { get; set; }

		public int Week { get; set; }

		public LicenseNumber(string prefix)
		{
			Prefix = prefix.ToUpper();
			var d = DateTime.Now;
			// Wraps every 16 years into one hex digit: 2025 gives 5 and 2036 gives 0.
			Year = (d.Year - 2020) % 16;
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			Week = culture.Calendar.GetWeekOfYear(d, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
		}
		public string Generate(int i = 0)
		{
			// With prefix "AB", year 5, week 7 and draws 3, 1 and 42, this gives "AB5-3071-0042"
			// before the checksum is added. The upper bound of NextInt is exclusive.
			var ln = $"{Prefix}{Year:X1}-{NextInt(0, 9)}{Week:00}{NextInt(0, 9)}-{NextInt(0, 9999):0000}";
			return _checksum.Append(ln);
		}

		private static int NextInt(int minValue, int maxValue)
		{
			var range = (uint)(maxValue - minValue);
			// For range 9 the limit is 4294967292, so the top 3 values are redrawn and every
			// result is equally likely.
			var limit = uint.MaxValue - uint.MaxValue % range;
			var bytes = new byte[4];
			uint value;
			do
			{
				_rng.GetBytes(bytes);
				value = BitConverter.ToUInt32(bytes, 0);
			} while (value >= limit);
			return (int)(minValue + value % range);
		}

		internal static bool IsValid(string licenseNumber)
		{
			return _checksum.Verify(licenseNumber);
		}
	}
}
