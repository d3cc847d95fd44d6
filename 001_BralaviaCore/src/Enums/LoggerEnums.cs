/*
 * Log enums and limits. LogLevels runs from Fatal (0) to Trace (5), and ArchiveFilePeriod starts
 * at Year = 1, so its default value 0 names no member.
 */
namespace Bralavia.Core.Enums
{
    public class LoggerEnums
    {
        public enum LogLevels
        {
            Fatal,
            Error,
            Warn,
            Info,
            Debug,
            Trace
        }

        public enum ArchiveFilePeriod
        {
            Year = 1,
            Month,
            Day,
            Hour,
            Minute
        }

        public enum ArchiveNumberingMode
        {
            Sequence,
            Rolling,
            Date,
            DateAndSequence
        }

        public const int DefaultMaxArchiveFiles = 10;
        public const LogLevels DefaultMinLevel = LogLevels.Info;
        public const string DefaultArchiveDateFormat = @"yyyyMMdd";
        public const int MaxArchiveFilesValidStartRange = 1;
        public const int MaxArchiveFilesValidEndRange = 60;
        /// <summary>
        /// All sizes are in bytes: the 10 MB default is 10485760, the 100 KB minimum is 102400 and
        /// the 500 MB maximum is 524288000.
        /// </summary>
        public const long DefaultMaxArchiveSize = 10 * 1024 * 1024;
        public const long MinValidMaxArchiveSize = 100 * 1024;
        public const long MaxValidMaxArchiveSize = 500 * 1024 * 1024;
    }
}
