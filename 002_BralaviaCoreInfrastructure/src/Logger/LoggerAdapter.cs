/*
 * Adapts a file logger to the ILogger interface and filters messages by a level threshold that can
 * change at run time. Initialize builds the file name and folder from the configuration, creates a
 * SimpleLogger, registers it with the static Log, adds a trace listener, and sets Enable. Before
 * each message is written, the adapter calls GetLogLevelApplication for the current threshold.
 * That method rereads the "Log" parameters whenever the database connection is open. The Exception
 * overloads skip the level check and always reach Log.
 */
namespace Bralavia.Core.Infrastructure.Logger
{
    using System;
    using System.Data;

    using global::Bralavia.Core.Entities;
    using global::Bralavia.Core.Adapters.Enums;
    using global::Bralavia.Core.Interfaces.Logger;
    using global::Bralavia.Core.Adapters.Trace;
    using global::Bralavia.Core.Infrastructure.Helpers;
    using global::Bralavia.Database;
    using global::Bralavia.Logger;

    using WELVOLIA.Common;

    using static global::Bralavia.Core.Adapters.Enums.LoggerEnums;

    public class LoggerAdapter : TraceCaller, ILogger
    {
        private SimpleLogger _logger;

        private int _currentLevel;

        private string _filename;

        private string _application;

        /// <summary>
        /// Both modes cache the last threshold read from the database. When the database is not
        /// available, they keep the value derived from MinLevel at Initialize, or Error before
        /// Initialize.
        /// </summary>
        private LevelsLog _bralaviaMode;

        private LevelsLog _applicationMode;

        /// <summary>
        /// _logger is only assigned in Initialize, so reading FileName before Initialize throws a
        /// NullReferenceException.
        /// </summary>
        public string FileName
        {
            get
            {
                return _logger.FileName;
            }
        }

        public bool Enable { get; private set; }

        /// <summary>
        /// Until Initialize runs, Enable stays false and both modes default to Error.
        /// </summary>
        public LoggerAdapter()
        {
            Enable = false;
            _bralaviaMode = LevelsLog.Error;
            _applicationMode = LevelsLog.Error;
        }

        public LoggerAdapter(LogConfiguration configuration)
            : this()
        {
            Initialize(configuration);
        }

        /// <summary>
        /// Runs once per instance. Later calls are ignored while Enable is true, so a new
        /// configuration cannot replace the first one.
        /// </summary>
        public void Initialize(LogConfiguration configuration)
        {
            if (!Enable)
            {
                // Keeps only the text before the first underscore. For example, "Service_01"
                // becomes "Service" and "Service" stays unchanged.
                _filename = GetFileName(configuration.Name);
                _currentLevel = (int)configuration.MinLevel;
                _application = configuration.Application;
                
                _bralaviaMode = LoggerHelper.GetLogLevel(configuration.MinLevel);
                _applicationMode = LoggerHelper.GetLogLevel(configuration.MinLevel);

                _logger = new SimpleLogger(_filename, GetPath(configuration.Path));
                Log.AddListener(_logger, true);

                AddTraceListener();

                Enable = true;
            }
        }

        /// <summary>
        /// Ensures the folder ends with a backslash, so "C:\Logs" becomes "C:\Logs\". A null path
        /// throws on EndsWith.
        /// </summary>
        private string GetPath(string path)
        {
            var result = path;

            if (!result.EndsWith("\\"))
            {
                result = $"{ result }\\";
            }

            return result;
        }

        private string GetFileName(string name)
        {
            string result = name;
            if (result.Contains("_"))
            {
                result = result.Substring(0, name.IndexOf("_"));
            }

            return result;
        }

        /// <summary>
        /// Queries only when WGDB is initialized and its connection is open, and passes the cached
        /// mode as the default for each key. If the database is unavailable, the last known values
        /// are used. CheckLevel calls this for every Write, so each filtered message may read
        /// parameters again.
        /// </summary>
        public virtual LevelsLog GetLogLevelApplication()
        {
            if (WGDB.Initialized
                && WGDB.ConnectionState == ConnectionState.Open)
            {
                _bralaviaMode = (LevelsLog)GeneralParam.GetInt32("Log", "Bralavia.Mode", (int)_bralaviaMode);
                _applicationMode = (LevelsLog)GeneralParam.GetInt32("Log", $"{ _application }.Mode", (int)_applicationMode);
            }

            // The effective threshold is the larger of the two modes, so either the Bralavia-wide or
            // the application-specific setting can widen logging; e.g. Bralavia.Mode = Error and
            // App.Mode = Debug logs debug lines if Debug ranks above Error.
            return (_bralaviaMode < _applicationMode) ? _applicationMode : _bralaviaMode;
        }

        /// <summary>
        /// A message passes when the effective threshold compares greater than or equal to the
        /// message's level.
        /// </summary>
        private bool CheckLevel(LevelsLog levelToCheck)
        {
            return GetLogLevelApplication() >= levelToCheck;
        }

        public void Exception(Exception exceptionValue)
        {
            Log.Exception(exceptionValue);
        }
        
        /// <summary>
        /// The message is written as an error line before the exception itself.
        /// </summary>
        public void Exception(Exception exceptionValue, string message)
        {
            Log.Error(message);
            Log.Exception(exceptionValue);
        }

        /// <summary>
        /// string.Format throws a FormatException if the message references more placeholders than
        /// args supplies.
        /// </summary>
        public void Exception(Exception exceptionValue, string message, params object[] args)
        {
            Log.Error(string.Format(message, args));
            Log.Exception(exceptionValue);
        }

        public void Error(string messageErrorValue)
        {
            Write(LevelsLog.Error, messageErrorValue);
        }

        public void Error(string messageErrorValue, params object[] args)
        {
            Write(LevelsLog.Error, messageErrorValue, args);
        }

        public void Warning(string messageWarnValue)
        {
            Write(LevelsLog.Warning, messageWarnValue);
        }

        public void Warning(string messageWarnValue, params object[] args)
        {
            Write(LevelsLog.Warning, messageWarnValue, args);
        }

        public void Message(string messageValue)
        {
            Write(LevelsLog.Message, messageValue);
        }

        public void Message(string messageInfoValue, params object[] args)
        {
            Write(LevelsLog.Message, messageInfoValue, args);
        }

        public void Debug(string messageDebugValue)
        {
            Write(LevelsLog.Debug, messageDebugValue);
        }

        public void Debug(string messageDebugValue, params object[] args)
        {
            Write(LevelsLog.Debug, messageDebugValue, args);
        }

        /// <summary>
        /// Verbose is mapped to Debug, so it is filtered and written exactly like Debug.
        /// </summary>
        public void Verbose(string messageVerboseValue)
        {
            Write(LevelsLog.Debug, messageVerboseValue);
        }

        public void Verbose(string messageVerboseValue, params object[] args)
        {
            Write(LevelsLog.Debug, messageVerboseValue, args);
        }

        /// <summary>
        /// Message and Debug both end up in Log.Message but are checked against their own level.
        /// Any other LevelsLog value is dropped without writing.
        /// </summary>
        public void Write(LevelsLog level, string message)
        {
            switch (level)
            {
                case LevelsLog.Error:
                    if (CheckLevel(level))
                    {
                        Log.Error(message);
                    }
                    break;
                case LevelsLog.Warning:
                    if (CheckLevel(level))
                    {
                        Log.Warning(message);
                    }
                    break;
                case LevelsLog.Message:
                case LevelsLog.Debug:
                    if (CheckLevel(level))
                    {
                        Log.Message(message);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Formatting happens only after the level check passes. A malformed format string
        /// therefore throws only when its level is enabled.
        /// </summary>
        public void Write(LevelsLog level, string message, params object[] args)
        {
            switch (level)
            {
                case LevelsLog.Error:
                    if (CheckLevel(level))
                    {
                        Log.Error(string.Format(message, args));
                    }
                    break;
                case LevelsLog.Warning:
                    if (CheckLevel(level))
                    {
                        Log.Warning(string.Format(message, args));
                    }
                    break;
                case LevelsLog.Message:
                case LevelsLog.Debug:
                    if (CheckLevel(level))
                    {
                        Log.Message(string.Format(message, args));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Calls Close on the static Log rather than on _logger, and leaves Enable true, so
        /// Initialize will not run again on this instance.
        /// </summary>
        public void Dispose()
        {
            Log.Close();
        }
    }
}
