/*
 * Settings bag for a console program that implements both the logging and data-connection
 * interfaces, so one instance can be handed to either. The log values, including sizes, counts and
 * flags, are held as text, unlike the typed LogConfiguration, so whatever consumes them must
 * convert them.
 */
using WELVOLIA.Common;
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Entities.Console
{
    public class ConsoleConfiguration : ILogSettings,IDataConnection
    {
        public string LogEnable { get; set; }

        public string LogPath { get; set; }

        public string LogMaxArchiveFiles { get; set; }

        public string LogMaxArchiveSize { get; set; }

        public string LogLevel { get; set; }

        public string LogArchiveNumberingMode { get; set; }

        public string LogArchiveFilePeriod { get; set; }

        public string LogName { get; set; }

        public string LogIsExtended { get; set; }

        public int DbId { get; set; }

        public string DbPrincipal { get; set; }

        public string DbMirror { get; set; }

        public string ServiceName { get; set; }

        public string Version { get; set; }

        public string LogPrefix { get; set; }
        public bool IsOpen { get; set; }

        public string LocalIP { get; set; }
    }
}
