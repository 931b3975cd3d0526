// Stand-in for SQL Server: transaction wrapper over an NpgsqlTransaction.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServerStandIn.Data
{
    public class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _connection;
        private readonly NpgsqlTransaction _inner;

        public StandInTransaction(StandInConnection connection, NpgsqlTransaction inner)
        {
            _connection = connection;
            _inner = inner ?? throw new ArgumentNullException(nameof(inner));
        }

        public NpgsqlTransaction InnerTransaction => _inner;

        protected override DbConnection DbConnection => _connection;

        public override IsolationLevel IsolationLevel => _inner.IsolationLevel;

        public override void Commit()
        {
            _inner.Commit();
        }

        public override void Rollback()
        {
            _inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
