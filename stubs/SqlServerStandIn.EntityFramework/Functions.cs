// Stand-in for SQL Server: EF's canonical functions written as PostgreSQL expressions.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace SqlServerStandIn.EntityFramework
{
    /// <summary>
    /// The string, date and math functions that repository LINQ produces. Date differences count
    /// boundaries crossed, as SQL Server's DATEDIFF does. A function not listed here throws
    /// NotSupportedException with its name.
    /// </summary>
    internal static class Functions
    {
        public static string Render(DbFunctionExpression e, Func<DbExpression, string> scalar)
        {
            EdmFunction function = e.Function;
            var a = e.Arguments.Select(scalar).ToList();
            if (function.NamespaceName != "Edm")
            {
                return StoreFunction(function, a);
            }
            switch (function.Name)
            {
                // strings
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return "(strpos(" + a[0] + ", " + a[1] + ") > 0)";
                case "StartsWith": return "starts_with(" + a[0] + ", " + a[1] + ")";
                case "EndsWith": return "(right(" + a[0] + ", length(" + a[1] + ")) = " + a[1] + ")";
                case "IndexOf": return "strpos(" + a[1] + ", " + a[0] + ")";
                case "Left": return "left(" + a[0] + ", " + a[1] + ")";
                case "Right": return "right(" + a[0] + ", " + a[1] + ")";
                // length counts the trailing spaces of a text value ('ab ' gives 3), where the SQL
                // Server provider's LEN ignores them ('ab ' gives 2).
                case "Length": return "length(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Trim": return "btrim(" + a[0] + ")";
                case "Replace": return "replace(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Reverse": return "reverse(" + a[0] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "ToLower": return "lower(" + a[0] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";

                // dates and times
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                // LOCALTIMESTAMP above and now() both give the start time of the current
                // transaction, so every statement in one transaction sees the same value. SQL
                // Server's SYSDATETIME functions read the clock for each statement.
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "CurrentDateTimeOffset": return "now()";
                case "Year": return Part("YEAR", a[0]);
                case "Month": return Part("MONTH", a[0]);
                case "Day": return Part("DAY", a[0]);
                case "Hour": return Part("HOUR", a[0]);
                case "Minute": return Part("MINUTE", a[0]);
                case "Second": return "CAST(floor(EXTRACT(SECOND FROM " + a[0] + ")) AS integer)";
                case "Millisecond": return "(CAST(floor(EXTRACT(MILLISECONDS FROM " + a[0] + ")) AS integer) % 1000)";
                case "DayOfYear": return Part("DOY", a[0]);
                case "AddYears": return Add(a, "1 year");
                case "AddMonths": return Add(a, "1 month");
                case "AddDays": return Add(a, "1 day");
                case "AddHours": return Add(a, "1 hour");
                case "AddMinutes": return Add(a, "1 minute");
                case "AddSeconds": return Add(a, "1 second");
                case "AddMilliseconds": return Add(a, "1 millisecond");
                case "AddMicroseconds": return Add(a, "1 microsecond");
                case "DiffYears": return "CAST(EXTRACT(YEAR FROM " + a[1] + ") - EXTRACT(YEAR FROM " + a[0] + ") AS integer)";
                case "DiffMonths":
                    return "CAST((EXTRACT(YEAR FROM " + a[1] + ") - EXTRACT(YEAR FROM " + a[0] + ")) * 12 + EXTRACT(MONTH FROM "
                        + a[1] + ") - EXTRACT(MONTH FROM " + a[0] + ") AS integer)";
                case "DiffDays": return "(CAST(" + a[1] + " AS date) - CAST(" + a[0] + " AS date))";
                case "DiffHours": return Diff(a, "hour", "3600");
                case "DiffMinutes": return Diff(a, "minute", "60");
                case "DiffSeconds": return Diff(a, "second", "1");
                case "DiffMilliseconds": return Diff(a, "milliseconds", "0.001");
                case "TruncateTime": return "date_trunc('day', " + a[0] + ")";
                case "CreateDateTime": return "make_timestamp(" + string.Join(", ", a) + ")";
                case "CreateTime": return "make_interval(0, 0, 0, 0, " + string.Join(", ", a) + ")";

                // numbers
                case "Abs": return "abs(" + a[0] + ")";
                case "Ceiling": return "ceil(" + a[0] + ")";
                case "Floor": return "floor(" + a[0] + ")";
                case "Power": return "power(" + a[0] + ", " + a[1] + ")";
                case "Round": return Digits("round", e, a);
                case "Truncate": return Digits("trunc", e, a);
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return "(~" + a[0] + ")";

                case "NewGuid": return "gen_random_uuid()";
                default:
                    // Canonical functions that the SQL Server provider does translate end up at
                    // this throw here, such as DiffMicroseconds, DiffNanoseconds, AddNanoseconds
                    // or CreateDateTimeOffset.
                    throw new NotSupportedException("The SQL Server stand-in's EF provider does not support the function " + function.FullName + ".");
            }
        }

        private static string Part(string part, string value)
        {
            return "CAST(EXTRACT(" + part + " FROM " + value + ") AS integer)";
        }

        private static string Add(List<string> a, string unit)
        {
            return "(" + a[0] + " + " + a[1] + " * INTERVAL '" + unit + "')";
        }

        /// <summary>Boundaries crossed between a[0] and a[1], like DATEDIFF.</summary>
        private static string Diff(List<string> a, string unit, string seconds)
        {
            return "CAST(floor(EXTRACT(EPOCH FROM date_trunc('" + unit + "', " + a[1] + ") - date_trunc('" + unit + "', "
                + a[0] + ")) / " + seconds + ") AS integer)";
        }

        /// <summary>round/trunc with digits exist for numeric only, so a double goes through numeric.</summary>
        private static string Digits(string name, DbFunctionExpression e, List<string> a)
        {
            if (a.Count == 1)
            {
                // With one argument, round keeps the value's own type. For double precision,
                // PostgreSQL commonly rounds a half to even (2.5 gives 2), where SQL Server's
                // ROUND gives 3.
                return name + "(" + a[0] + ")";
            }
            string type = StandInProviderManifest.CastName(e.ResultType);
            if (type == "numeric")
            {
                return name + "(" + a[0] + ", " + a[1] + ")";
            }
            return "CAST(" + name + "(CAST(" + a[0] + " AS numeric), " + a[1] + ") AS " + type + ")";
        }

        private static string StoreFunction(EdmFunction function, List<string> a)
        {
            string name = function.StoreFunctionNameAttribute ?? function.Name;
            string call = string.IsNullOrEmpty(function.Schema) || function.BuiltInAttribute
                ? name.ToLowerInvariant()
                : SqlText.Id(function.Schema) + "." + SqlText.Id(name);
            return call + "(" + string.Join(", ", a) + ")";
        }
    }
}
