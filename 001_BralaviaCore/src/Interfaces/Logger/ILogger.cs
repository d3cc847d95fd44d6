/*
 * Defines log settings and a logger contract. ILogSettings exposes each setting as a string,
 * covering the enable flag, path, archive count, size, numbering and period, level, name and an
 * extended flag. ILogger is set up through Initialize with a LogConfiguration and then writes
 * entries at exception, error, warning, message, debug and verbose levels, each level offering a
 * plain overload and one that takes extra arguments.
 */
using System;
using Bralavia.Core.Entities;

namespace Bralavia.Core.Interfaces.Logger
{
    public interface ILogSettings
    {
        /// <summary>
        /// Typed as a string like every other setting here, so a consumer must parse it.
        /// </summary>
        string LogEnable { get; set; }
        string LogPath { get; set; }
        string LogMaxArchiveFiles { get; set; }
        string LogMaxArchiveSize { get; set; }
        string LogLevel { get; set; }
        string LogArchiveNumberingMode { get; set; }
        string LogArchiveFilePeriod { get; set; }
        string LogName { get; set; }
        string LogIsExtended { get; set; }
    }

    public interface ILogger
    {
        string FileName { get; }
        bool Enable { get; }
        void Initialize(LogConfiguration configuration);
        void Exception(Exception exceptionValue);
        void Exception(Exception exceptionValue, string message);
        void Exception(Exception exceptionValue, string message, params object[] args);
        void Error(string messageErrorValue);
        void Error(string messageErrorValue, params object[] args);
        void Warning(string messageWarningValue);
        void Warning(string messageWarningValue, params object[] args);
        void Message(string messageValue);
        void Message(string messageInfoValue, params object[] args);
        void Debug(string messageDebugValue);
        void Debug(string messageDebugValue, params object[] args);
        void Verbose(string messageVerboseValue);
        void Verbose(string messageVerboseValue, params object[] args);
    }
}
