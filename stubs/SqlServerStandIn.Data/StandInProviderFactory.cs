// Stand-in for SQL Server: provider factory of the PostgreSQL-backed ADO.NET provider.
using System.Data.Common;
using Npgsql;

namespace SqlServerStandIn.Data
{
    /// <summary>
    /// Creates the stand-in's connection, command, parameter and connection string builder.
    /// Register it with DbProviderFactories under <see cref="ProviderInvariantName"/>.
    /// </summary>
    public sealed class StandInProviderFactory : DbProviderFactory
    {
        public const string ProviderInvariantName = "SqlServerStandIn";

        public static readonly StandInProviderFactory Instance = new StandInProviderFactory();

        private StandInProviderFactory()
        {
        }

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new StandInParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new NpgsqlConnectionStringBuilder();
        }
    }
}
