/*
 * Typed log settings whose constructor fills in defaults from LoggerEnums: 10 archive files of
 * 10485760 bytes, level Info and date format yyyyMMdd. Path, Name and Application stay null until
 * set, and LoggerValidator checks the count, the size and the drive space.
 */
using WELVOLIA.Common;
using Bralavia.Core.Enums;

namespace Bralavia.Core.Entities
{
    public class LogConfiguration
    {
        public string Path { get; set; }

        public string Name { get; set; }

        public int MaxArchiveFiles { get; set; }

        public long MaxArchiveSize { get; set; }

        public LoggerEnums.LogLevels MinLevel { get; set; }

        public string ArchiveDateFormat { get; set; }

        public string Application { get; set; }

        public LogConfiguration()
        {
            MaxArchiveFiles = LoggerEnums.DefaultMaxArchiveFiles;
            MaxArchiveSize = LoggerEnums.DefaultMaxArchiveSize;
            MinLevel = LoggerEnums.LogLevels.Info;
            ArchiveDateFormat = LoggerEnums.DefaultArchiveDateFormat;
        }

        
    }
}
