namespace Bralavia.Core.Adapters.Enums
{
    /// <summary>
    /// Defaults and limits: MaxArchiveFiles defaults to 10 within 1..60. MaxArchiveSize defaults to
    /// 10 485 760 bytes, within 102 400..524 288 000 bytes.
    /// </summary>
    public class LoggerEnums
    {
        /// <summary>
        /// Valor por defecto maximo de ficheros para nuevo log
        /// </summary>
        public const int DefaultMaxArchiveFiles = 10;

        /// <summary>
        /// Nivel de log para nuevo log
        /// </summary>
        public const LogLevels DefaultMinLevel = LogLevels.Info;

        /// <summary>
        /// Rutina para nuevo log
        /// </summary>
        public const string DefaultArchiveDateFormat = "yyyyMMdd";

        /// <summary>
        /// ValidStartRange de MaxArchiveFiles
        /// </summary>
        public const int MaxArchiveFilesValidStartRange = 1;

        /// <summary>
        /// ValidEndRange de MaxArchiveFiles
        /// </summary>
        public const int MaxArchiveFilesValidEndRange = 60;

        /// <summary>
        /// 10 MB
        /// </summary>
        public const long DefaultMaxArchiveSize = 10 * 1024 * 1024;

        // "100 KB"
        public const long MinValidMaxArchiveSize = 1024 * 100;
        // "500 MB"
        public const long MaxValidMaxArchiveSize = 1024 * 1024 * 500;

        /// <summary>
        /// A lower value means more severe: Fatal is 0 and Trace is 5. The default minimum is Info
        /// (3).
        /// </summary>
        public enum LogLevels
        {
            Fatal = 0,
            Error = 1,
            Warn = 2,
            Info = 3,
            Debug = 4,
            Trace = 5
        }

        public enum ArchiveFilePeriod
        {
            Year = 1,
            Month = 2,
            Day = 3,
            Hour = 4,
            Minute = 5
        }

        public enum ArchiveNumberingMode
        {
            Sequence = 0,
            Rolling = 1,
            Date = 2,
            DateAndSequence = 3
        }
    }
}
