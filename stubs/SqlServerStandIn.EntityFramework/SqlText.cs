// Stand-in for SQL Server: PostgreSQL identifiers and literals shared by the query, DML and migration SQL.
using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn.EntityFramework
{
    /// <summary>
    /// Names of tables, columns, schemas, constraints and indexes are lower case and double
    /// quoted. A name longer than PostgreSQL's 63 bytes keeps its start and ends in a hash of
    /// the whole name, so it stays unique and is the same on every run.
    /// </summary>
    public static class SqlText
    {
        public const int MaxIdentifierBytes = 63;

        public const string DefaultSchema = "dbo";

        /// <summary>The PostgreSQL name of a table, column, schema, constraint or index.</summary>
        public static string Name(string name)
        {
            return Shorten(name.ToLowerInvariant());
        }

        /// <summary>Name, quoted.</summary>
        public static string Id(string name)
        {
            return Quote(Name(name));
        }

        /// <summary>A result column or range alias: EF's own case, quoted.</summary>
        public static string Alias(string alias)
        {
            return Quote(Shorten(alias));
        }

        public static string Table(string schema, string table)
        {
            return Id(string.IsNullOrEmpty(schema) ? DefaultSchema : schema) + "." + Id(table);
        }

        /// <summary>Splits EF's "dbo.Users" into schema and table ("dbo" when none is given).</summary>
        public static void SplitTableName(string name, out string schema, out string table)
        {
            int dot = name.IndexOf('.');
            schema = dot < 0 ? DefaultSchema : name.Substring(0, dot);
            table = dot < 0 ? name : name.Substring(dot + 1);
        }

        public static string Table(string efName)
        {
            string schema;
            string table;
            SplitTableName(efName, out schema, out table);
            return Table(schema, table);
        }

        public static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        public static string Shorten(string name)
        {
            if (Encoding.UTF8.GetByteCount(name) <= MaxIdentifierBytes)
            {
                return name;
            }
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                hash = (hash ^ b) * 16777619;
            }
            var start = new StringBuilder();
            foreach (char c in name)
            {
                if (Encoding.UTF8.GetByteCount(start.ToString() + c) > MaxIdentifierBytes - 9)
                {
                    break;
                }
                start.Append(c);
            }
            return start + "_" + hash.ToString("x8");
        }

        public static string String(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// A typed literal: strings quoted with '' escaping, byte[] through decode(hex), dates as
        /// TIMESTAMP '…', numbers cast to their type where a bare number would be integer.
        /// </summary>
        public static string Literal(object value, PrimitiveTypeKind? kind = null)
        {
            if (value == null || value is DBNull)
            {
                return kind.HasValue ? "CAST(NULL AS " + StandInProviderManifest.CastName(kind.Value) + ")" : "NULL";
            }
            if (value is Enum)
            {
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            }
            var invariant = CultureInfo.InvariantCulture;
            switch (value)
            {
                case bool b:
                    return b ? "TRUE" : "FALSE";
                case string s:
                    return String(s);
                case byte[] bytes:
                    var hex = new StringBuilder(bytes.Length * 2);
                    foreach (byte b in bytes)
                    {
                        hex.Append(b.ToString("x2"));
                    }
                    return "decode('" + hex + "', 'hex')";
                case DateTime d:
                    return "TIMESTAMP '" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", invariant) + "'";
                case DateTimeOffset o:
                    return "TIMESTAMPTZ '" + o.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", invariant) + "'";
                case TimeSpan t:
                    return "INTERVAL '" + (t.Ticks / 10).ToString(invariant) + " microseconds'";
                case Guid g:
                    return "CAST('" + g.ToString("D") + "' AS uuid)";
                case int i:
                    return i < 0 ? "(" + i.ToString(invariant) + ")" : i.ToString(invariant);
                case long l:
                    return "CAST(" + l.ToString(invariant) + " AS bigint)";
                case short sh:
                    return "CAST(" + sh.ToString(invariant) + " AS smallint)";
                case byte by:
                    return "CAST(" + by.ToString(invariant) + " AS smallint)";
                case sbyte sb:
                    return "CAST(" + sb.ToString(invariant) + " AS smallint)";
                case decimal m:
                    return "CAST(" + m.ToString(invariant) + " AS numeric)";
                case double db:
                    return "CAST('" + db.ToString("R", invariant) + "' AS double precision)";
                case float f:
                    return "CAST('" + f.ToString("R", invariant) + "' AS real)";
                default:
                    throw new NotSupportedException("The SQL Server stand-in can't write a literal of type " + value.GetType().FullName + ".");
            }
        }
    }
}
