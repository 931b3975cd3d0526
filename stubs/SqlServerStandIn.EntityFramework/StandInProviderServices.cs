// Stand-in for SQL Server: the EF6 provider services of the PostgreSQL-backed SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Sql;
using System.Linq;
using System.Text;
using Npgsql;
using SqlServerStandIn.Data;

namespace SqlServerStandIn.EntityFramework
{
    /// <summary>
    /// Registered in the entityFramework config section under the invariant name
    /// "SqlServerStandIn"; EF takes <see cref="Instance"/>. Database create, exists and delete
    /// work on the maintenance database "postgres" with the connection's credentials.
    /// </summary>
    public sealed class StandInProviderServices : DbProviderServices
    {
        public const string ProviderInvariantName = "SqlServerStandIn";

        public static StandInProviderServices Instance { get; } = new StandInProviderServices();

        private StandInProviderServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<Func<MigrationSqlGenerator>>(
                () => new StandInMigrationSqlGenerator(), ProviderInvariantName));
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var parameters = new List<ParameterSpec>();
            string sql;
            var query = commandTree as DbQueryCommandTree;
            var modification = commandTree as DbModificationCommandTree;
            var function = commandTree as DbFunctionCommandTree;
            if (query != null)
            {
                sql = new SqlGenerator(null).Query(query);
                parameters.AddRange(query.Parameters.Select(p => new ParameterSpec(p.Key, p.Value, null, false)));
            }
            else if (modification != null)
            {
                sql = new SqlGenerator(parameters).Modification(modification);
            }
            else if (function != null)
            {
                EdmFunction target = function.EdmFunction;
                parameters.AddRange(function.Parameters.Select(p => new ParameterSpec(p.Key, p.Value, null, false)));
                // A function without CommandText runs as a text SELECT * FROM schema.name(@p,
                // ...), where SQL Server's provider calls it as a stored procedure.
                sql = target.CommandTextAttribute
                    ?? "SELECT * FROM " + SqlText.Table(target.Schema, target.StoreFunctionNameAttribute ?? target.Name)
                        + "(" + string.Join(", ", function.Parameters.Select(p => "@" + p.Key)) + ")";
            }
            else
            {
                throw new NotSupportedException("The SQL Server stand-in can't run command tree " + commandTree.GetType().Name + ".");
            }
            return new StandInCommandDefinition(sql, parameters);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Returns the fixed token without opening the connection, where SQL Server's provider
            // reads the server version to choose a token.
            return StandInProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return StandInProviderManifest.Instance;
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            // parameterType is ignored, so only the value's CLR type decides the conversion; SQL
            // Server's provider uses it to convert spatial values.
            parameter.Value = ParameterSpec.ProviderValue(value);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string database;
            using (NpgsqlConnection maintenance = OpenMaintenance(connection, out database))
            using (var command = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @name", maintenance))
            {
                command.Parameters.AddWithValue("name", database);
                SetTimeout(command, commandTimeout);
                return command.ExecuteScalar() != null;
            }
        }

        /// <summary>
        /// CREATE DATABASE, then schema dbo and the tables of the store model (none when EF's
        /// migrations create the database; they make the tables themselves).
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string database;
            using (NpgsqlConnection maintenance = OpenMaintenance(connection, out database))
            {
                Execute(maintenance, "CREATE DATABASE " + SqlText.Quote(database), commandTimeout);
            }
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString) { Pooling = false, Enlist = false };
            using (var target = new NpgsqlConnection(builder.ConnectionString))
            {
                target.Open();
                // The new database gets schema dbo and the T-SQL compatibility objects.
                CompatibilityObjects.EnsureInstalled(connection.ConnectionString, true);
                string script = DbCreateDatabaseScript(StandInProviderManifest.Token, storeItemCollection);
                if (script.Length > 0)
                {
                    Execute(target, script, commandTimeout);
                }
            }
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var script = new StringBuilder();
            var schemas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (EntityContainer container in storeItemCollection.GetItems<EntityContainer>())
            {
                foreach (EntitySet set in container.BaseEntitySets.OfType<EntitySet>().Where(s => s.DefiningQuery == null))
                {
                    string schema = set.Schema ?? SqlText.DefaultSchema;
                    string table = set.Table ?? set.Name;
                    if (schemas.Add(schema))
                    {
                        script.Append("CREATE SCHEMA IF NOT EXISTS ").Append(SqlText.Id(schema)).Append(";\n");
                    }
                    var lines = set.ElementType.Properties.Select(p => StandInMigrationSqlGenerator.ColumnDefinition(
                        p.Name, p.TypeUsage, p.Nullable, p.StoreGeneratedPattern == StoreGeneratedPattern.Identity, null)).ToList();
                    lines.Add("CONSTRAINT " + SqlText.Id("PK_" + schema + "." + table) + " PRIMARY KEY ("
                        + string.Join(", ", set.ElementType.KeyProperties.Select(p => SqlText.Id(p.Name))) + ")");
                    script.Append("CREATE TABLE ").Append(SqlText.Table(schema, table)).Append(" (")
                        .Append(string.Join(", ", lines)).Append(");\n");
                }
                foreach (AssociationSet set in container.BaseEntitySets.OfType<AssociationSet>())
                {
                    foreach (ReferentialConstraint constraint in set.ElementType.ReferentialConstraints)
                    {
                        EntitySet principal = set.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                        EntitySet dependent = set.AssociationSetEnds[constraint.ToRole.Name].EntitySet;
                        string principalName = (principal.Schema ?? SqlText.DefaultSchema) + "." + (principal.Table ?? principal.Name);
                        string dependentName = (dependent.Schema ?? SqlText.DefaultSchema) + "." + (dependent.Table ?? dependent.Name);
                        string name = "FK_" + dependentName + "_" + principalName + "_" + string.Join("_", constraint.ToProperties.Select(p => p.Name));
                        script.Append("ALTER TABLE ").Append(SqlText.Table(dependentName))
                            .Append(" ADD CONSTRAINT ").Append(SqlText.Id(name))
                            .Append(" FOREIGN KEY (").Append(string.Join(", ", constraint.ToProperties.Select(p => SqlText.Id(p.Name))))
                            .Append(") REFERENCES ").Append(SqlText.Table(principalName))
                            .Append(" (").Append(string.Join(", ", constraint.FromProperties.Select(p => SqlText.Id(p.Name)))).Append(")")
                            .Append(((AssociationEndMember)constraint.FromRole).DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : string.Empty)
                            .Append(";\n");
                    }
                }
            }
            return script.ToString();
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // Pooled connections would keep the database in use.
            NpgsqlConnection.ClearAllPools();
            string database;
            using (NpgsqlConnection maintenance = OpenMaintenance(connection, out database))
            {
                Execute(maintenance, "DROP DATABASE IF EXISTS " + SqlText.Quote(database) + " WITH (FORCE)", commandTimeout);
            }
        }

        /// <summary>The connection's server and credentials on the maintenance database postgres.</summary>
        private static NpgsqlConnection OpenMaintenance(DbConnection connection, out string database)
        {
            var builder = new NpgsqlConnectionStringBuilder(connection.ConnectionString);
            database = builder.Database;
            if (string.IsNullOrEmpty(database))
            {
                throw new InvalidOperationException("The SQL Server stand-in's connection string names no database.");
            }
            builder.Database = "postgres";
            builder.Pooling = false;
            builder.Enlist = false;
            var maintenance = new NpgsqlConnection(builder.ConnectionString);
            maintenance.Open();
            return maintenance;
        }

        private static void Execute(NpgsqlConnection connection, string sql, int? commandTimeout)
        {
            using (var command = new NpgsqlCommand(sql, connection))
            {
                SetTimeout(command, commandTimeout);
                command.ExecuteNonQuery();
            }
        }

        private static void SetTimeout(NpgsqlCommand command, int? commandTimeout)
        {
            if (commandTimeout.HasValue)
            {
                command.CommandTimeout = commandTimeout.Value;
            }
        }
    }
}
