/*
 * Test helpers that let the library run against the database named by BRALAVIA_DB. TestConnection
 * gives the library service details, and each instance gets its own service name. TestSupport
 * makes scratch folders, reads log files while they are still being written, and polls for
 * background work to finish. It also runs parameterised SQL in the library's transactions, which
 * SetParam, DeleteParams and Status use to seed general_params and read service_status.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using Bralavia.Core.Infrastructure.Services;
using Bralavia.Core.Infrastructure.Services.Interfaces;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Tests
{
    /// <summary>
    /// The connection a caller hands to the library: service details only, the database is the
    /// one BRALAVIA_DB names.
    /// </summary>
    internal class TestConnection : IWgdbConnectionAdapter
    {
        public ConnectionState State { get; set; }
        public int DbId { get; set; }
        public string DbPrincipal { get; set; }
        public string DbMirror { get; set; }
        /// <summary>
        /// The GUID in "N" form is 32 hex digits with no hyphens, so separate tests get separate
        /// service_status rows.
        /// </summary>
        public string ServiceName { get; set; } = "Test" + Guid.NewGuid().ToString("N");
        public string Version { get; set; } = "1.0";
        public string LogPrefix { get; set; }
        public string LocalIP { get; set; } = "10.1.1.1";
        /// <summary>
        /// Nothing is opened here; the state is only marked Open.
        /// </summary>
        public void Initialize() => State = ConnectionState.Open;
        public void Initialize(string userBaseName) => Initialize();
        public string ConnectionString() => Environment.GetEnvironmentVariable("BRALAVIA_DB");
        public IDbConnection Connection() => throw new NotSupportedException();
    }

    internal static class TestSupport
    {
        public static string NewFolder()
        {
            // A new GUID subfolder per call, so tests never share log output.
            var folder = Path.Combine(Path.GetTempPath(), "bralavia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Reads a file that a logger may still hold open.
        /// </summary>
        public static string Read(string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }

            // Sharing ReadWrite and Delete lets this open succeed while a logger still holds the
            // file for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Waits up to ten seconds for a condition that background work makes true.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            // At most 100 checks with 100 ms sleeps, about ten seconds; the loop stops as soon as
            // the condition holds.
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }

            // One last check catches a condition that became true during the final sleep.
            return condition();
        }

        /// <summary>
        /// A command in the library's own DbTrx, its values bound to @p0, @p1 and so on.
        /// </summary>
        public static IDbCommand Command(IDbTrx trx, string sql, params object[] values)
        {
            var command = trx.SqlConnection.CreateCommand();
            command.Transaction = trx.SqlTransaction;
            command.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                // Names run p0, p1 and so on, matching @p0, @p1 in the SQL; for example, values
                // ("a", "b") bind "a" to p0 and "b" to p1.
                parameter.ParameterName = "p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }

            return command;
        }

        /// <summary>
        /// Runs SQL in a committed transaction.
        /// </summary>
        public static object Sql(string sql, params object[] values)
        {
            using (var trx = new DbTrxFactory().Create())
            {
                // A statement with no result row, such as DELETE, yields null here.
                var result = Command(trx, sql, values).ExecuteScalar();
                trx.Commit();
                return result;
            }
        }

        /// <summary>
        /// The upsert needs a unique key on (group_key, subject_key); a second call replaces the
        /// value.
        /// </summary>
        public static void SetParam(string group, string subject, string value) =>
            Sql("INSERT INTO general_params (group_key, subject_key, value) VALUES (@p0, @p1, @p2) " +
                "ON CONFLICT (group_key, subject_key) DO UPDATE SET value = EXCLUDED.value", group, subject, value);

        public static void DeleteParams(string group) => Sql("DELETE FROM general_params WHERE group_key = @p0", group);

        /// <summary>
        /// Null when the service has no status row.
        /// </summary>
        public static string Status(string serviceName) =>
            Sql("SELECT status FROM service_status WHERE service_name = @p0", serviceName) as string;
    }
}
