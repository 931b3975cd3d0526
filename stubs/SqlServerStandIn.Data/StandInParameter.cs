// Stand-in for SQL Server: the provider's own parameter; it remembers whether DbType was set.
using System;
using System.Data;
using System.Data.Common;

namespace SqlServerStandIn.Data
{
    public class StandInParameter : DbParameter
    {
        private DbType? _dbType;
        private string _parameterName = string.Empty;
        private string _sourceColumn = string.Empty;

        public StandInParameter()
        {
        }

        public StandInParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>The type set by the caller, else one taken from the value.</summary>
        public override DbType DbType
        {
            get { return _dbType ?? TypeOfValue(Value); }
            set { _dbType = value; }
        }

        /// <summary>True when the caller set DbType; only then is it passed on to Npgsql.</summary>
        public bool IsDbTypeSet => _dbType.HasValue;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value ?? string.Empty; }
        }

        public override string SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value ?? string.Empty; }
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override int Size { get; set; }

        public override byte Precision { get; set; }

        public override byte Scale { get; set; }

        public override void ResetDbType()
        {
            _dbType = null;
        }

        private static DbType TypeOfValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return DbType.String;
            }
            if (value is Guid)
            {
                return DbType.Guid;
            }
            if (value is byte[])
            {
                return DbType.Binary;
            }
            if (value is DateTimeOffset)
            {
                return DbType.DateTimeOffset;
            }
            if (value is TimeSpan)
            {
                return DbType.Time;
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.SByte: return DbType.SByte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.UInt16: return DbType.UInt16;
                case TypeCode.UInt32: return DbType.UInt32;
                case TypeCode.UInt64: return DbType.UInt64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
                default: return DbType.Object;
            }
        }
    }
}
