/*
 * Connection adapter that copies database and service details from the console settings when it is
 * built. Initialize takes the database state from WGDB, and each call to Connection makes a new
 * Npgsql connection from the BRALAVIA_DB environment variable.
 */
using System;
using System.Data;
using Bralavia.Core.Entities.Console;
using Bralavia.Core.Interfaces;
using Bralavia.Database;
using Npgsql;

namespace Bralavia.Example
{
    /// <summary>
    /// The program's connection to its database, named by the BRALAVIA_DB setting, and its
    /// service details, taken from the console settings.
    /// </summary>
    internal class ExampleConnection : IWgdbConnectionAdapter
    {
        public ExampleConnection(ConsoleConfiguration settings)
        {
            DbId = settings.DbId;
            DbPrincipal = settings.DbPrincipal;
            DbMirror = settings.DbMirror;
            ServiceName = settings.ServiceName;
            Version = settings.Version;
            LogPrefix = settings.LogPrefix;
            LocalIP = settings.LocalIP;
        }

        public ConnectionState State { get; set; }

        public int DbId { get; set; }

        public string DbPrincipal { get; set; }

        public string DbMirror { get; set; }

        public string ServiceName { get; set; }

        public string Version { get; set; }

        public string LogPrefix { get; set; }

        public string LocalIP { get; set; }

        public void Initialize()
        {
            // WGDB.ConnectionState opens and disposes a test connection, so State is a snapshot
            // taken here: Open only if the database answered at this call, and later reads do not
            // check again.
            State = WGDB.ConnectionState;
        }

        public void Initialize(string userBaseName)
        {
            // The user base name is not used; both overloads do the same thing.
            Initialize();
        }

        public string ConnectionString()
        {
            return Environment.GetEnvironmentVariable("BRALAVIA_DB");
        }

        public IDbConnection Connection()
        {
            // The connection comes back unopened, so the caller opens it and disposes of it.
            return new NpgsqlConnection(ConnectionString());
        }
    }
}
