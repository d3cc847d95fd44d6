/*
 * Maps the configured minimum log level from the application's own enum onto NLog's LogLevel, as
 * an extension method on LogConfiguration.
 */
using NLog;
using Bralavia.Core.Entities;
using Bralavia.Core.Enums;

namespace Bralavia.Core.Adapters.Helpers
{
    public static class LoggerHelper
    {
        public static LogLevel GetLogLevel(this LogConfiguration configuration)
        {
            switch (configuration.MinLevel)
            {
                case LoggerEnums.LogLevels.Fatal: return LogLevel.Fatal;
                case LoggerEnums.LogLevels.Error: return LogLevel.Error;
                case LoggerEnums.LogLevels.Warn: return LogLevel.Warn;
                case LoggerEnums.LogLevels.Info: return LogLevel.Info;
                case LoggerEnums.LogLevels.Debug: return LogLevel.Debug;
                // Any value not matched above, even one outside the enum's named members, yields
                // NLog's Trace level.
                default: return LogLevel.Trace;
            }
        }
    }
}
