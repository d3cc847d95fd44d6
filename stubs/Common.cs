// Stand-in for the maker's WELVOLIA.Common library (and its Bralavia.CommonExtended twin), which
// cannot be had: general parameters and service statuses kept in the stand-in database
// (schema.sql), with only the members the project calls.
using System.Threading;
using Bralavia.Database;
using Npgsql;

namespace WELVOLIA.Common
{
    /// <summary>
    /// Values stored per group and subject in general_params.
    /// </summary>
    public static class GeneralParam
    {
        public static bool GetBoolean(string groupKey, string subjectKey) => GetBoolean(groupKey, subjectKey, false);

        public static bool GetBoolean(string groupKey, string subjectKey, bool defaultValue) =>
            bool.TryParse(Read(groupKey, subjectKey), out var value) ? value : defaultValue;

        public static string GetString(string groupKey, string subjectKey, string defaultValue) =>
            Read(groupKey, subjectKey) ?? defaultValue;

        public static int GetInt32(string groupKey, string subjectKey, int defaultValue) =>
            int.TryParse(Read(groupKey, subjectKey), out var value) ? value : defaultValue;

        private static string Read(string groupKey, string subjectKey)
        {
            using (var connection = WGDB.Open())
            using (var command = new NpgsqlCommand("SELECT value FROM general_params WHERE group_key = @group AND subject_key = @subject", connection))
            {
                command.Parameters.AddWithValue("group", groupKey);
                command.Parameters.AddWithValue("subject", subjectKey);
                return command.ExecuteScalar() as string;
            }
        }
    }

    /// <summary>
    /// The status of each service per local IP, kept in service_status.
    /// </summary>
    public class ServiceStatus
    {
        public static bool InitService(ManualResetEvent stopEvent, string serviceName, string localIP, bool standBy, string version)
        {
            SetServiceStatus(serviceName, localIP, standBy, version, "STARTING");
            return true;
        }

        /// <summary>
        /// Records the service as running, or standing by, and waits until it is stopped.
        /// </summary>
        public static void RunningService(ManualResetEvent stopEvent, string serviceName, string localIP, bool standBy, string version)
        {
            SetServiceStatus(serviceName, localIP, standBy, version, standBy ? "STANDBY" : "RUNNING");
            stopEvent.WaitOne();
        }

        public static void SetServiceStatus(string serviceName, string localIP, bool standBy, string version, string status)
        {
            using (var connection = WGDB.Open())
            using (var command = new NpgsqlCommand(
                "INSERT INTO service_status (service_name, local_ip, status, standby, version, updated) " +
                "VALUES (@name, @ip, @status, @standby, @version, now()) ON CONFLICT (service_name, local_ip) DO UPDATE " +
                "SET status = EXCLUDED.status, standby = EXCLUDED.standby, version = EXCLUDED.version, updated = now()", connection))
            {
                command.Parameters.AddWithValue("name", serviceName);
                command.Parameters.AddWithValue("ip", localIP);
                command.Parameters.AddWithValue("status", status);
                command.Parameters.AddWithValue("standby", standBy);
                command.Parameters.AddWithValue("version", (object)version ?? System.DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }

    public static class Services
    {
        /// <summary>
        /// A service is principal while one of its instances runs without standing by.
        /// </summary>
        public static bool IsPrincipal(string serviceName)
        {
            using (var connection = WGDB.Open())
            using (var command = new NpgsqlCommand("SELECT EXISTS (SELECT 1 FROM service_status WHERE service_name = @name AND status = 'RUNNING' AND NOT standby)", connection))
            {
                command.Parameters.AddWithValue("name", serviceName);
                return (bool)command.ExecuteScalar();
            }
        }
    }
}

namespace Bralavia.CommonExtended
{
    /// <summary>
    /// The same service status registry, under the name the Infrastructure Service uses.
    /// </summary>
    public class ServiceStatus : WELVOLIA.Common.ServiceStatus
    {
    }
}
