/*
 * Checks a LogConfiguration against the LoggerEnums limits and against the free space on the log
 * drive. Initialize must come first: it stores the configuration and clears earlier errors. With
 * no configuration stored, Validate adds nothing and IsValid stays true. The three checks run
 * independently, so one call can record codes 1, 2 and 3 together.
 */
using System;
using System.IO;
using System.Linq;
using Bralavia.Core.Entities;
using Bralavia.Core.Enums;
using Bralavia.Core.Interfaces.Validator;

namespace Bralavia.Core.Validators
{
    public class LoggerValidator: BaseValidator,ILoggerValidator
    {
        private LogConfiguration _logConfiguration;

        public void Initialize(LogConfiguration logConfiguration)
        {
            _logConfiguration = logConfiguration;
            Clear();
        }

        private long GetTotalFreeSpace(string driveName)
        {
            // -1 marks a drive name that matched no drive, and this value also makes the space
            // check in Validate fail.
            long totalFreeSpace = -1;
            DriveInfo[] allDrives=DriveInfo.GetDrives();

            if (allDrives.Any(obj => string.Compare(obj.Name,driveName,StringComparison.InvariantCultureIgnoreCase)==0))
            {
                totalFreeSpace = allDrives.First(obj => string.Compare(obj.Name, driveName, StringComparison.InvariantCultureIgnoreCase) == 0).TotalFreeSpace;
            }
            return totalFreeSpace;
        }
        
        public override void Validate()
        {
            if (_logConfiguration != null)
            {
                if (_logConfiguration.MaxArchiveSize < LoggerEnums.MinValidMaxArchiveSize)
                {
                    Add(new MessageError{Code = "1", Value = string.Format("Maximun archive file size must be greater or equal than {0}. Setted value is {1}.", LoggerEnums.MinValidMaxArchiveSize, _logConfiguration.MaxArchiveSize) });
                }
                if (_logConfiguration.MaxArchiveFiles < LoggerEnums.MaxArchiveFilesValidStartRange || _logConfiguration.MaxArchiveFiles>LoggerEnums.MaxArchiveFilesValidEndRange)
                {
                    Add(new MessageError { Code = "2", Value = string.Format("Maximun archive file count must be belongs to [{0}-{1}] range. Setted value is {2}", LoggerEnums.MaxArchiveFilesValidStartRange, LoggerEnums.MaxArchiveFilesValidEndRange, _logConfiguration.MaxArchiveFiles) });
                }
                // On Windows, "C:\logs\app" gives "C:\". A relative path gives an empty root and a
                // null path gives null, and neither matches any drive.
                var driveName = Path.GetPathRoot(_logConfiguration.Path);
                var totalFreeSpace = GetTotalFreeSpace(driveName);
                // There must be room for every archive: with the defaults, 10 × 10485760 =
                // 104857600 bytes. The product is computed as a long.
                if (totalFreeSpace < _logConfiguration.MaxArchiveFiles * _logConfiguration.MaxArchiveSize)
                {
                    Add(new MessageError { Code = "3", Value = string.Format("Total free space on drive {0}({1} kb) is less than total calculate space logs({2} kb)", driveName, totalFreeSpace,_logConfiguration.MaxArchiveFiles * _logConfiguration.MaxArchiveSize) });
                }
            }
        }
    }
}
