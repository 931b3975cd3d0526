// Stand-in for SQL Server: provider manifest that maps the EF model's types to PostgreSQL types.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Text;
using System.Xml;

namespace SqlServerStandIn.EntityFramework
{
    /// <summary>
    /// Store types: boolean, smallint, integer, bigint, numeric(p,s), real, float8 (double
    /// precision), text, varchar(n), timestamp, timestamptz, interval, uuid and bytea. A string
    /// without a maximum length is text; a decimal without facets is numeric(18,2).
    /// </summary>
    public sealed class StandInProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// A fixed token that never depends on the server, where SQL Server's provider uses a
        /// server-version token such as 2008 or 2012.
        /// </summary>
        public const string Token = "PostgreSQL15";

        public const int MaxVarcharLength = 10485760;

        public static readonly StandInProviderManifest Instance = new StandInProviderManifest();

        private readonly Dictionary<string, PrimitiveType> _storeTypes;

        public StandInProviderManifest()
            : base(ReadManifest())
        {
            _storeTypes = GetStoreTypes().ToDictionary(t => t.Name, StringComparer.OrdinalIgnoreCase);
        }

        public PrimitiveType StoreType(string name)
        {
            PrimitiveType type;
            return _storeTypes.TryGetValue(name, out type) ? type : null;
        }

        /// <summary>
        /// Only the PostgreSQL names in this switch are accepted; SQL Server names such as nvarchar
        /// or datetime throw NotSupportedException.
        /// </summary>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name.ToLowerInvariant();
            switch (name)
            {
                case "boolean":
                    return Default(PrimitiveTypeKind.Boolean);
                case "smallint":
                    return Default(PrimitiveTypeKind.Int16);
                case "integer":
                    return Default(PrimitiveTypeKind.Int32);
                case "bigint":
                    return Default(PrimitiveTypeKind.Int64);
                case "real":
                    return Default(PrimitiveTypeKind.Single);
                case "float8":
                    return Default(PrimitiveTypeKind.Double);
                case "uuid":
                    return Default(PrimitiveTypeKind.Guid);
                case "numeric":
                    byte precision;
                    byte scale;
                    if (TryFacet(storeType, "Precision", out precision) && TryFacet(storeType, "Scale", out scale))
                    {
                        return TypeUsage.CreateDecimalTypeUsage(Edm(PrimitiveTypeKind.Decimal), precision, scale);
                    }
                    return TypeUsage.CreateDecimalTypeUsage(Edm(PrimitiveTypeKind.Decimal));
                case "text":
                    return TypeUsage.CreateStringTypeUsage(Edm(PrimitiveTypeKind.String), true, false);
                case "varchar":
                    int maxLength;
                    if (TryFacet(storeType, "MaxLength", out maxLength))
                    {
                        return TypeUsage.CreateStringTypeUsage(Edm(PrimitiveTypeKind.String), true, false, maxLength);
                    }
                    return TypeUsage.CreateStringTypeUsage(Edm(PrimitiveTypeKind.String), true, false);
                case "timestamp":
                    return TypeUsage.CreateDateTimeTypeUsage(Edm(PrimitiveTypeKind.DateTime), null);
                case "timestamptz":
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(Edm(PrimitiveTypeKind.DateTimeOffset), null);
                case "interval":
                    return TypeUsage.CreateTimeTypeUsage(Edm(PrimitiveTypeKind.Time), null);
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(Edm(PrimitiveTypeKind.Binary), false);
                default:
                    throw new NotSupportedException("The SQL Server stand-in has no EDM type for store type " + name + ".");
            }
        }

        /// <summary>
        /// Maps to PostgreSQL types, not SQL Server's: DateTime becomes timestamp rather than
        /// datetime, Guid uuid rather than uniqueidentifier, Time interval rather than time, and
        /// Byte smallint rather than tinyint.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var primitive = edmType.EdmType as PrimitiveType;
            if (primitive == null)
            {
                throw new NotSupportedException("The SQL Server stand-in can't store type " + edmType.EdmType.FullName + ".");
            }
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("boolean"));
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("smallint"));
                case PrimitiveTypeKind.Int32:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("integer"));
                case PrimitiveTypeKind.Int64:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("bigint"));
                case PrimitiveTypeKind.Single:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("real"));
                case PrimitiveTypeKind.Double:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("float8"));
                case PrimitiveTypeKind.Guid:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("uuid"));
                case PrimitiveTypeKind.Decimal:
                    byte precision;
                    byte scale;
                    if (!TryFacet(edmType, "Precision", out precision))
                    {
                        precision = 18;
                    }
                    if (!TryFacet(edmType, "Scale", out scale))
                    {
                        scale = 2;
                    }
                    return TypeUsage.CreateDecimalTypeUsage(StoreType("numeric"), precision, scale);
                // A string whose MaxLength is missing or above MaxVarcharLength becomes text,
                // where SQL Server's manifest would give nvarchar(max).
                case PrimitiveTypeKind.String:
                    int maxLength;
                    if (TryFacet(edmType, "MaxLength", out maxLength) && maxLength <= MaxVarcharLength)
                    {
                        return TypeUsage.CreateStringTypeUsage(StoreType("varchar"), true, false, maxLength);
                    }
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("text"));
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("timestamp"));
                case PrimitiveTypeKind.DateTimeOffset:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("timestamptz"));
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("interval"));
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateDefaultTypeUsage(StoreType("bytea"));
                default:
                    throw new NotSupportedException("The SQL Server stand-in can't store type " + primitive.PrimitiveTypeKind + ".");
            }
        }

        /// <summary>
        /// EF's LINQ translation turns StartsWith/EndsWith/Contains with a constant into LIKE with
        /// this escape character.
        /// </summary>
        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '~';
            return true;
        }

        /// <summary>
        /// Unlike SQL Server's manifest, this leaves [ unescaped, since PostgreSQL's LIKE has no
        /// bracket sets; for example 50%_off becomes 50~%~_off.
        /// </summary>
        public override string EscapeLikeArgument(string argument)
        {
            var result = new StringBuilder(argument.Length);
            foreach (char c in argument)
            {
                if (c == '~' || c == '%' || c == '_')
                {
                    result.Append('~');
                }
                result.Append(c);
            }
            return result.ToString();
        }

        public override bool SupportsInExpression()
        {
            return true;
        }

        /// <summary>
        /// Throws for every informationType, where SQL Server's manifest returns XML readers for
        /// the store schema definition and mapping.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException("The SQL Server stand-in has no " + informationType + ".");
        }

        /// <summary>
        /// PostgreSQL's spelling of a store type with its facets, for DDL: varchar(n),
        /// numeric(p,s), double precision, text…
        /// </summary>
        public static string DdlName(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name.ToLowerInvariant();
            switch (name)
            {
                case "float8":
                    return "double precision";
                case "varchar":
                    int maxLength;
                    return TryFacet(storeType, "MaxLength", out maxLength) ? "varchar(" + maxLength + ")" : "text";
                case "numeric":
                    byte precision;
                    byte scale;
                    if (TryFacet(storeType, "Precision", out precision))
                    {
                        if (!TryFacet(storeType, "Scale", out scale))
                        {
                            scale = 0;
                        }
                        return "numeric(" + precision + "," + scale + ")";
                    }
                    return "numeric";
                default:
                    return name;
            }
        }

        /// <summary>The plain PostgreSQL type (no facets) for CAST and typed NULLs.</summary>
        public static string CastName(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType;
            if (primitive == null)
            {
                var enumType = type.EdmType as EnumType;
                if (enumType == null)
                {
                    throw new NotSupportedException("The SQL Server stand-in can't cast to " + type.EdmType.FullName + ".");
                }
                primitive = enumType.UnderlyingType;
            }
            return CastName(primitive.PrimitiveTypeKind);
        }

        public static string CastName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "integer";
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Double: return "double precision";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "interval";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("The SQL Server stand-in has no store type for " + kind + ".");
            }
        }

        private static PrimitiveType Edm(PrimitiveTypeKind kind)
        {
            return PrimitiveType.GetEdmPrimitiveType(kind);
        }

        private static TypeUsage Default(PrimitiveTypeKind kind)
        {
            return TypeUsage.CreateDefaultTypeUsage(Edm(kind));
        }

        internal static bool TryFacet(TypeUsage type, string facetName, out byte value)
        {
            int number;
            bool found = TryFacet(type, facetName, out number);
            value = (byte)number;
            return found;
        }

        internal static bool TryFacet(TypeUsage type, string facetName, out int value)
        {
            Facet facet;
            value = 0;
            if (!type.Facets.TryGetValue(facetName, false, out facet) || facet.IsUnbounded || facet.Value == null)
            {
                return false;
            }
            value = Convert.ToInt32(facet.Value);
            return true;
        }

        private static XmlReader ReadManifest()
        {
            var assembly = typeof(StandInProviderManifest).Assembly;
            return XmlReader.Create(assembly.GetManifestResourceStream("SqlServerStandIn.EntityFramework.ProviderManifest.xml"));
        }
    }
}
