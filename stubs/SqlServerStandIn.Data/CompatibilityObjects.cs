// Stand-in for SQL Server: installs the PostgreSQL objects that let the project's T-SQL run.
using System;
using System.Collections.Generic;
using Npgsql;
using NLog;

namespace SqlServerStandIn.Data
{
    /// <summary>
    /// Once per process and database: schema dbo, ISNULL, GETDATE, GETUTCDATE and a text + text
    /// operator. Installation runs on its own connection under an advisory lock, so two processes
    /// doing it at once take turns, and it is skipped when the version marker is already there.
    /// </summary>
    public static class CompatibilityObjects
    {
        public const int Version = 1;

        private const long LockKey = 0x5A42_5354_414E_4431; // "ZBSTAND1"

        private static readonly Logger Logger = LogManager.GetLogger(typeof(CompatibilityObjects).FullName);
        private static readonly HashSet<string> Done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static readonly object Sync = new object();

        private static readonly string[] Script =
        {
            "CREATE SCHEMA IF NOT EXISTS dbo",
            // anycompatible gives one result type for text, varchar, integer, bigint, numeric and timestamp.
            "CREATE OR REPLACE FUNCTION dbo.isnull(anycompatible, anycompatible) RETURNS anycompatible "
                + "LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)'",
            "CREATE OR REPLACE FUNCTION dbo.getdate() RETURNS timestamp "
                + "LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp'",
            "CREATE OR REPLACE FUNCTION dbo.getutcdate() RETURNS timestamp "
                + "LANGUAGE sql STABLE AS 'SELECT statement_timestamp() AT TIME ZONE ''UTC'''",
            // Like T-SQL's string +, a NULL side gives NULL.
            "CREATE OR REPLACE FUNCTION dbo.standin_concat(text, text) RETURNS text "
                + "LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2'",
        };

        private const string OperatorExists = "SELECT count(*) FROM pg_operator o "
            + "JOIN pg_namespace n ON n.oid = o.oprnamespace "
            + "WHERE n.nspname = 'dbo' AND o.oprname = '+' "
            + "AND o.oprleft = 'text'::regtype AND o.oprright = 'text'::regtype";

        private const string CreateOperator =
            "CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.standin_concat)";

        private const string CreateMarker = "CREATE OR REPLACE FUNCTION dbo.standin_compat_version() "
            + "RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT {0}'";

        /// <summary>
        /// Installs the objects in the database the connection string names, unless this process
        /// already did. Failure for lack of rights is logged and not retried; other failures are
        /// logged and retried on the next open. A database made anew under the same name asks
        /// again.
        /// </summary>
        public static void EnsureInstalled(string connectionString, bool again = false)
        {
            var builder = new NpgsqlConnectionStringBuilder(connectionString);
            string key = builder.Host + ":" + builder.Port + "/" + builder.Database;
            lock (Sync)
            {
                if (again)
                {
                    Done.Remove(key);
                }
                if (Done.Contains(key))
                {
                    return;
                }
                try
                {
                    Install(builder);
                    Done.Add(key);
                }
                catch (PostgresException e) when (e.SqlState == "42501")
                {
                    Logger.Warn("No rights to install the SQL Server compatibility objects in {0}: {1}", key, e.MessageText);
                    Done.Add(key);
                }
                catch (Exception e)
                {
                    Logger.Warn(e, "Could not install the SQL Server compatibility objects in {0}", key);
                }
            }
        }

        private static void Install(NpgsqlConnectionStringBuilder builder)
        {
            var own = new NpgsqlConnectionStringBuilder(builder.ConnectionString)
            {
                Enlist = false,
                Pooling = false
            };
            using (var connection = new NpgsqlConnection(own.ConnectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    Run(connection, "SELECT pg_advisory_xact_lock(" + LockKey + ")");
                    if (InstalledVersion(connection) >= Version)
                    {
                        transaction.Commit();
                        return;
                    }
                    foreach (string statement in Script)
                    {
                        Run(connection, statement);
                    }
                    if (Convert.ToInt64(Scalar(connection, OperatorExists)) == 0)
                    {
                        Run(connection, CreateOperator);
                    }
                    Run(connection, string.Format(CreateMarker, Version));
                    transaction.Commit();
                    Logger.Info("Installed the SQL Server compatibility objects in database {0}", builder.Database);
                }
            }
        }

        private static int InstalledVersion(NpgsqlConnection connection)
        {
            object exists = Scalar(connection, "SELECT to_regprocedure('dbo.standin_compat_version()') IS NOT NULL");
            if (!(exists is bool) || !(bool)exists)
            {
                return 0;
            }
            return Convert.ToInt32(Scalar(connection, "SELECT dbo.standin_compat_version()"));
        }

        private static void Run(NpgsqlConnection connection, string sql)
        {
            using (var command = new NpgsqlCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        private static object Scalar(NpgsqlConnection connection, string sql)
        {
            using (var command = new NpgsqlCommand(sql, connection))
            {
                return command.ExecuteScalar();
            }
        }
    }
}
