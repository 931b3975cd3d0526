// Stand-in for SQL Server: connection wrapper over an NpgsqlConnection (PostgreSQL stands in for SQL Server).
using System;
using System.Data;
using System.Data.Common;
using Transaction = System.Transactions.Transaction;
using Npgsql;

namespace SqlServerStandIn.Data
{
    /// <summary>
    /// Its ConnectionString is an Npgsql connection string. The session's search path defaults to
    /// "dbo, public", and the first open of a database in this process installs the T-SQL
    /// compatibility objects there.
    /// </summary>
    public class StandInConnection : DbConnection
    {
        public const string DefaultSearchPath = "dbo, public";

        private readonly NpgsqlConnection _inner = new NpgsqlConnection();
        private string _connectionString = string.Empty;
        private string _effectiveConnectionString = string.Empty;

        public StandInConnection()
        {
            _inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public StandInConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }

        public NpgsqlConnection InnerConnection => _inner;

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value ?? string.Empty;
                _effectiveConnectionString = WithSearchPath(_connectionString);
                _inner.ConnectionString = _effectiveConnectionString;
            }
        }

        public override int ConnectionTimeout => _inner.ConnectionTimeout;

        public override string Database => _inner.Database;

        public override string DataSource => _inner.DataSource;

        public override string ServerVersion => _inner.ServerVersion;

        public override ConnectionState State => _inner.State;

        protected override DbProviderFactory DbProviderFactory => StandInProviderFactory.Instance;

        public override void Open()
        {
            _inner.Open();
            CompatibilityObjects.EnsureInstalled(_effectiveConnectionString);
        }

        public override void Close()
        {
            _inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            var builder = new NpgsqlConnectionStringBuilder(_connectionString) { Database = databaseName };
            _connectionString = builder.ConnectionString;
            _effectiveConnectionString = WithSearchPath(_connectionString);
            _inner.ChangeDatabase(databaseName);
            CompatibilityObjects.EnsureInstalled(_effectiveConnectionString);
        }

        public new StandInTransaction BeginTransaction()
        {
            return (StandInTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        public new StandInTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return (StandInTransaction)BeginDbTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, _inner.BeginTransaction(isolationLevel));
        }

        public new StandInCommand CreateCommand()
        {
            return new StandInCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public override void EnlistTransaction(Transaction transaction)
        {
            _inner.EnlistTransaction(transaction);
        }

        public override DataTable GetSchema()
        {
            return _inner.GetSchema();
        }

        public override DataTable GetSchema(string collectionName)
        {
            return _inner.GetSchema(collectionName);
        }

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            return _inner.GetSchema(collectionName, restrictionValues);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string WithSearchPath(string connectionString)
        {
            var builder = new NpgsqlConnectionStringBuilder(connectionString);
            if (string.IsNullOrEmpty(builder.SearchPath))
            {
                builder.SearchPath = DefaultSearchPath;
            }
            return builder.ConnectionString;
        }
    }
}
