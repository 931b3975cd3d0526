/*
 * Provides the version number and release dates as constants.
 */
using System;

namespace ZenmeBex.Contracts
{
    public class VersionInfo
    {
        public const int MajorVersion = 9;
        public const int Build = 1;
        public static readonly DateTime MajorReleaseDate = new DateTime(2018, 8, 23);
        public static readonly DateTime ReleaseDate = new DateTime(2018, 11, 8);

        public static string ToString()
        {
            // Build is zero-padded to two digits, so MajorVersion 9 and Build 1 give "9.01".
            return $"{MajorVersion}.{Build:00}";
        }

        /// <summary>
        /// True only for a date strictly after MajorReleaseDate; an equal date fails.
        /// </summary>
        public static bool IsValid(DateTime sla)
        {
            return sla > MajorReleaseDate;
        }
    }
}
