// Stand-in for SQL Server: command wrapper over an NpgsqlCommand that translates the T-SQL it is given.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;
using NLog;

namespace SqlServerStandIn.Data
{
    /// <summary>
    /// On execution the text is translated (see <see cref="TSqlTranslator"/>), the parameters are
    /// copied into NpgsqlParameters and the connection and transaction are handed to the inner
    /// NpgsqlCommand. A T-SQL batch PostgreSQL can't run is logged and not run.
    /// </summary>
    public class StandInCommand : DbCommand
    {
        private static readonly Logger Logger = LogManager.GetLogger(typeof(StandInCommand).FullName);

        private readonly NpgsqlCommand _inner = new NpgsqlCommand();
        private readonly StandInParameterCollection _parameters = new StandInParameterCollection();
        private readonly List<KeyValuePair<DbParameter, NpgsqlParameter>> _bound = new List<KeyValuePair<DbParameter, NpgsqlParameter>>();
        private DbConnection _connection;
        private DbTransaction _transaction;
        private string _commandText = string.Empty;

        public StandInCommand()
        {
        }

        public StandInCommand(string commandText, StandInConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public NpgsqlCommand InnerCommand => _inner;

        public override string CommandText
        {
            get { return _commandText; }
            set { _commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout
        {
            get { return _inner.CommandTimeout; }
            set { _inner.CommandTimeout = value; }
        }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _inner.UpdatedRowSource; }
            set { _inner.UpdatedRowSource = value; }
        }

        public new StandInParameterCollection Parameters => _parameters;

        protected override DbParameterCollection DbParameterCollection => _parameters;

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }

        public override void Cancel()
        {
            _inner.Cancel();
        }

        public override void Prepare()
        {
            Bind();
            _inner.Prepare();
        }

        public new StandInParameter CreateParameter()
        {
            return new StandInParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            if (SkipBatch())
            {
                return 0;
            }
            Bind();
            int result = _inner.ExecuteNonQuery();
            CopyOutputs();
            return result;
        }

        public override object ExecuteScalar()
        {
            if (SkipBatch())
            {
                return null;
            }
            Bind();
            object result = _inner.ExecuteScalar();
            CopyOutputs();
            return result;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (SkipBatch())
            {
                return new DataTable().CreateDataReader();
            }
            Bind();
            return _inner.ExecuteReader(behavior);
        }

        public override async Task<int> ExecuteNonQueryAsync(CancellationToken cancellationToken)
        {
            if (SkipBatch())
            {
                return 0;
            }
            Bind();
            int result = await _inner.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
            CopyOutputs();
            return result;
        }

        public override async Task<object> ExecuteScalarAsync(CancellationToken cancellationToken)
        {
            if (SkipBatch())
            {
                return null;
            }
            Bind();
            object result = await _inner.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);
            CopyOutputs();
            return result;
        }

        protected override async Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken)
        {
            if (SkipBatch())
            {
                return new DataTable().CreateDataReader();
            }
            Bind();
            return await _inner.ExecuteReaderAsync(behavior, cancellationToken).ConfigureAwait(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Converts one parameter: name without a leading '@', null as DBNull, enums as their
        /// number, direction, and the DbType when the caller gave one (a DbType that differs from
        /// what a fresh parameter of the same class infers from the value). NpgsqlParameters are
        /// cloned.
        /// </summary>
        public static NpgsqlParameter ToNpgsqlParameter(DbParameter source)
        {
            string name = StandInParameterCollection.StripPrefix(source.ParameterName);
            if (source is NpgsqlParameter npgsql)
            {
                NpgsqlParameter clone = npgsql.Clone();
                clone.ParameterName = name;
                return clone;
            }
            var target = new NpgsqlParameter
            {
                ParameterName = name,
                Value = PlainValue(source.Value),
                Direction = source.Direction,
                IsNullable = source.IsNullable
            };
            if (IsDbTypeGiven(source))
            {
                target.DbType = source.DbType;
            }
            return target;
        }

        private static object PlainValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            return value;
        }

        private static bool IsDbTypeGiven(DbParameter source)
        {
            if (source is StandInParameter own)
            {
                return own.IsDbTypeSet;
            }
            try
            {
                var probe = (DbParameter)Activator.CreateInstance(source.GetType());
                probe.Value = source.Value;
                return probe.DbType != source.DbType;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool SkipBatch()
        {
            if (!TSqlTranslator.IsUnsupportedBatch(_commandText))
            {
                return false;
            }
            Logger.Warn("SQL Server batch not run on the PostgreSQL stand-in: {0}", TSqlTranslator.FirstLine(_commandText));
            return true;
        }

        private void Bind()
        {
            _inner.Connection = _connection is StandInConnection standIn ? standIn.InnerConnection : _connection as NpgsqlConnection;
            _inner.Transaction = _transaction is StandInTransaction transaction ? transaction.InnerTransaction : _transaction as NpgsqlTransaction;
            _inner.CommandType = CommandType;
            _inner.CommandText = CommandType == CommandType.Text ? TSqlTranslator.Translate(_commandText) : _commandText;
            _inner.Parameters.Clear();
            _bound.Clear();
            foreach (DbParameter parameter in _parameters)
            {
                NpgsqlParameter converted = ToNpgsqlParameter(parameter);
                _inner.Parameters.Add(converted);
                _bound.Add(new KeyValuePair<DbParameter, NpgsqlParameter>(parameter, converted));
            }
            if (_inner.CommandText != _commandText)
            {
                Logger.Trace("Translated for PostgreSQL: {0}", _inner.CommandText);
            }
        }

        private void CopyOutputs()
        {
            foreach (KeyValuePair<DbParameter, NpgsqlParameter> pair in _bound)
            {
                if (pair.Key.Direction != ParameterDirection.Input && !(pair.Key is NpgsqlParameter))
                {
                    pair.Key.Value = pair.Value.Value;
                }
            }
        }
    }
}
