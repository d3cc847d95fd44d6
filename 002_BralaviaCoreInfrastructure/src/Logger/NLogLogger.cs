/*
 * Writes application log entries to a rolling file through NLog once an injected validator has
 * accepted the supplied configuration. Initialize validates, builds a new NLog configuration with
 * one file target and one catch-all rule, installs it process-wide, then fetches a logger. Until
 * Initialize succeeds, Enable stays false and every logging method does nothing, so the
 * single-argument constructor yields a silent logger. Message maps to Info, Verbose to Trace, and
 * Exception to Error with the exception attached.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Interfaces.Validator;
using Bralavia.Core.Entities;
using Bralavia.Core.Adapters.Helpers;

using NLog;
using NLog.Config;
using NLog.Targets;
using NLog.Layouts;
using ILogger = Bralavia.Core.Interfaces.Logger.ILogger;

namespace Bralavia.Core.Infrastructure.Logger
{
    public class NLogLogger : ILogger
    {
        #region " Members "

        private ILoggerValidator _validator;
        /// <summary>
        /// Null until Initialize runs; FileName and ArchiveFileName dereference it, so they need
        /// Initialize to have been called first.
        /// </summary>
        private LogConfiguration _configuration { get; set; }
        private NLog.Logger Logger { get; set; }

        public string FileName
        {
            get
            {
                // A blank Path falls back to NLog's "${basedir}" layout, which NLog expands when
                // it opens the file; with both Path and Name blank the result is "${basedir}"
                // combined with "trace.log".
                String _path = String.IsNullOrWhiteSpace(_configuration.Path) ? "${basedir}" : _configuration.Path;
                String _name = String.IsNullOrWhiteSpace(_configuration.Name) ? "trace.log" : _configuration.Name;
                return Path.Combine(_path, _name);
            }
        }

        public String ArchiveFileName
        {
            get
            {
                var file = this.FileName;
                // Puts NLog's "{#}" archive-number placeholder before the extension, so
                // "logs/app.txt" becomes "logs/app.{#}.txt"; an extensionless name such as "trace"
                // becomes "trace.{#}".
                return Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + ".{#}" + Path.GetExtension(FileName));
            }
        }

        public Boolean Enable { get; private set; }

        #endregion

        #region " Constructors "

        /// <summary>
        /// No NLog logger exists yet, so Enable must start false to keep the logging methods from
        /// touching the null Logger.
        /// </summary>
        public NLogLogger(ILoggerValidator validator)
        {
            this.Enable = false;
            this._validator = validator;
        }

        public NLogLogger(ILoggerValidator validator, LogConfiguration configuration)
            : this(validator)
        {
            this.Initialize(configuration);
        }

        #endregion

        #region " Public Methods "

        public void Initialize(LogConfiguration configuration)
        {
            // Runs before any state changes, so a rejected configuration throws
            // InvalidDataException and leaves Enable, _configuration and the global NLog setup
            // untouched.
            this.Validate(configuration);

            this.Enable = true;
            // Must be assigned before FileName and ArchiveFileName are read below, since both
            // derive from it.
            this._configuration = configuration;
            LoggingConfiguration _configurationNLog = new LoggingConfiguration();
            FileTarget _targetNLog = new FileTarget();
            _configurationNLog.AddTarget("file", _targetNLog);
            _targetNLog.Layout = "${longdate}|${threadid}|${level:uppercase=true}|${message}";
            _targetNLog.FileName = this.FileName;
            _targetNLog.MaxArchiveFiles = configuration.MaxArchiveFiles;
            _targetNLog.ArchiveFileName = this.ArchiveFileName;
            // Rolling numbering with daily archiving and a size threshold: the file rolls over
            // when the day changes or when it grows past MaxArchiveSize, and MaxArchiveFiles caps
            // how many archives are kept.
            _targetNLog.ArchiveNumbering = ArchiveNumberingMode.Rolling;
            _targetNLog.ArchiveEvery = FileArchivePeriod.Day;
            _targetNLog.ArchiveDateFormat = configuration.ArchiveDateFormat;
            _targetNLog.ArchiveAboveSize = configuration.MaxArchiveSize;
            // "*" matches every logger name, so the minimum level from LoggerHelper alone decides
            // which entries reach the file.
            LoggingRule rule = new LoggingRule("*", LoggerHelper.GetLogLevel(configuration), _targetNLog);
            _configurationNLog.LoggingRules.Add(rule);
            // Replaces NLog's configuration for the whole process, so the most recently
            // initialized instance decides where all NLog output goes.
            LogManager.Configuration = _configurationNLog;

            // Fetched only after the new configuration is installed, so this logger writes through
            // the file target set up above.
            this.Logger = LogManager.GetCurrentClassLogger();
        }

        private void Validate(LogConfiguration configuration)
        {
            this._validator.Initialize(configuration);
            this._validator.Validate();
            if (!this._validator.IsValid)
            {
                StringBuilder errorMessage = new StringBuilder();
                // Each error's Value goes on its own line, giving one line per failed rule.
                this._validator.Errors.ForEach(obj => errorMessage.AppendLine(obj.Value));
                // AppendLine leaves a trailing newline; removing it makes the message end at the
                // last error text.
                throw new System.IO.InvalidDataException(errorMessage.Remove(errorMessage.Length - Environment.NewLine.Length, Environment.NewLine.Length).ToString());
            }
        }

        #region " ILogger Implementation "

        public void Exception(Exception exceptionValue)
        {
            if (Enable)
            {
                // Uses the exception's own text as the message, at Error level with the exception
                // attached.
                this.Logger.Error(exceptionValue, exceptionValue.Message);
            }
        }

        public void Exception(Exception exceptionValue, String messageExceptionValue)
        {
            if (Enable)
            {
                this.Logger.Error(exceptionValue, messageExceptionValue);
            }
        }

        public void Exception(Exception exceptionValue, String messageExceptionValue, Object[] args)
        {
            if (Enable)
            {
                // args fill the placeholders in messageExceptionValue.
                this.Logger.Error(exceptionValue, messageExceptionValue, args);
            }
        }

        public void Error(String messageErrorValue)
        {
            if (Enable)
            {
                this.Logger.Error(messageErrorValue);
            }
        }

        public void Error(String messageErrorValue, Object[] args)
        {
            if (Enable)
            {
                this.Logger.Error(messageErrorValue, args);
            }
        }

        public void Warning(String messageWarnValue)
        {
            if (Enable)
            {
                this.Logger.Warn(messageWarnValue);
            }
        }

        public void Warning(String messageWarnValue, Object[] args)
        {
            if (Enable)
            {
                this.Logger.Warn(messageWarnValue, args);
            }
        }

        public void Message(String messageValue)
        {
            if (Enable)
            {
                this.Logger.Info(messageValue);
            }
        }

        public void Message(String messageValue, Object[] args)
        {
            if (Enable)
            {
                this.Logger.Info(messageValue, args);
            }
        }

        public void Debug(String messageDebugValue)
        {
            if (Enable)
            {
                this.Logger.Debug(messageDebugValue);
            }
        }

        public void Debug(String messageDebugValue, Object[] args)
        {
            if (Enable)
            {
                this.Logger.Debug(messageDebugValue, args);
            }
        }

        public void Verbose(String messageVerboseValue)
        {
            if (Enable)
            {
                // Trace is NLog's lowest level, so these entries reach the file only when the
                // configured minimum level is Trace.
                this.Logger.Trace(messageVerboseValue);
            }
        }

        public void Verbose(String messageVerboseValue, Object[] args)
        {
            if (Enable)
            {
                this.Logger.Trace(messageVerboseValue, args);
            }
        }

        #endregion

        #endregion
    }
}
