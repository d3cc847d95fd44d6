// Stand-in for the maker's Bralavia.Database library, which cannot be had: transactions and the
// connection state of the PostgreSQL database that the BRALAVIA_DB environment variable names (an
// Npgsql connection string), with only the members the project calls.
using System;
using System.Data;
using Npgsql;

namespace Bralavia.Database
{
    /// <summary>
    /// A transaction on its own connection; what is not committed is rolled back on Dispose.
    /// </summary>
    public class DB_TRX : IDisposable
    {
        public IDbConnection SqlConnection { get; }

        public IDbTransaction SqlTransaction { get; }

        public DB_TRX(string TXName)
        {
            SqlConnection = WGDB.Open();
            SqlTransaction = SqlConnection.BeginTransaction();
        }

        /// <summary>
        /// There is one database here, so every connection number reaches it.
        /// </summary>
        public DB_TRX(int connection, string TXName)
            : this(TXName)
        {
        }

        public bool Commit()
        {
            try
            {
                SqlTransaction.Commit();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            SqlTransaction.Dispose();
            SqlConnection.Dispose();
        }
    }

    /// <summary>
    /// The database connection setting and whether the database answers.
    /// </summary>
    public static class WGDB
    {
        private static string ConnectionString => Environment.GetEnvironmentVariable("BRALAVIA_DB");

        public static bool Initialized => !string.IsNullOrEmpty(ConnectionString);

        public static ConnectionState ConnectionState
        {
            get
            {
                try
                {
                    using (Open())
                    {
                        return ConnectionState.Open;
                    }
                }
                catch (Exception)
                {
                    return ConnectionState.Closed;
                }
            }
        }

        internal static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
