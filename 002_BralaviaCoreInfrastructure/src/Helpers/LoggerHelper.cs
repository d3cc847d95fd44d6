using Bralavia.Core.Enums;
using Bralavia.Logger;

namespace Bralavia.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Maps configured log levels onto the product logger's levels.
    /// </summary>
    public static class LoggerHelper
    {
        public static LevelsLog GetLogLevel(LoggerEnums.LogLevels level)
        {
            // The product logger has no Fatal or Trace: Fatal writes as Error and Trace as Debug.
            switch (level)
            {
                case LoggerEnums.LogLevels.Fatal:
                case LoggerEnums.LogLevels.Error: return LevelsLog.Error;
                case LoggerEnums.LogLevels.Warn: return LevelsLog.Warning;
                case LoggerEnums.LogLevels.Info: return LevelsLog.Message;
                default: return LevelsLog.Debug;
            }
        }
    }
}
