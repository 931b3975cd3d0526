// Stand-in for SQL Server: a prepared command (PostgreSQL text and parameters) that EF runs many times.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using SqlServerStandIn.Data;

namespace SqlServerStandIn.EntityFramework
{
    /// <summary>Each CreateCommand makes a fresh command of the stand-in's ADO.NET provider.</summary>
    internal sealed class StandInCommandDefinition : DbCommandDefinition
    {
        private readonly string _sql;
        private readonly List<ParameterSpec> _parameters;

        public StandInCommandDefinition(string sql, List<ParameterSpec> parameters)
        {
            _sql = sql;
            _parameters = parameters;
        }

        /// <summary>
        /// Builds a new command from the stored SQL and specs on each call, on this program's own
        /// provider factory rather than SqlClient.
        /// </summary>
        public override DbCommand CreateCommand()
        {
            DbCommand command = StandInProviderFactory.Instance.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = _sql;
            foreach (ParameterSpec spec in _parameters)
            {
                command.Parameters.Add(spec.Create(command));
            }
            return command;
        }
    }

    /// <summary>A parameter's name, EDM type and, for DML constants, its value.</summary>
    internal sealed class ParameterSpec
    {
        private readonly string _name;
        private readonly TypeUsage _type;
        private readonly object _value;
        private readonly bool _hasValue;

        public ParameterSpec(string name, TypeUsage type, object value, bool hasValue)
        {
            _name = name;
            _type = type;
            _value = value;
            _hasValue = hasValue;
        }

        public DbParameter Create(DbCommand command)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = _name;
            parameter.Direction = ParameterDirection.Input;
            parameter.IsNullable = true;
            DbType? dbType = DbTypeOf(_type);
            if (dbType.HasValue)
            {
                parameter.DbType = dbType.Value;
            }
            if (_hasValue)
            {
                parameter.Value = ProviderValue(_value);
            }
            return parameter;
        }

        /// <summary>
        /// The DbType Npgsql should send. None for Time: Npgsql's DbType.Time is PostgreSQL's time,
        /// while the column is an interval, which Npgsql infers from a TimeSpan.
        /// </summary>
        public static DbType? DbTypeOf(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType ?? (type.EdmType as EnumType)?.UnderlyingType;
            if (primitive == null)
            {
                return null;
            }
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                // Byte and SByte are sent as DbType.Int16 to match the smallint column, where SQL
                // Server's provider sends a Byte as tinyint.
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.String: return DbType.String;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.DateTimeOffset: return DbType.DateTimeOffset;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                default: return null;
            }
        }

        /// <summary>Enums as their number, bytes as smallint values, null as DBNull.</summary>
        public static object ProviderValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            if (value is byte || value is sbyte)
            {
                return Convert.ToInt16(value);
            }
            return value;
        }
    }
}
