/*
 * Base for console programs that echo log text to standard output and also forward it to an
 * ILogger as a message or an error. Direct TraceLog calls write at once. LogMessageTask and
 * ErrorLogMessageTaskWitExit run on a new task, which first blocks on ManualResetLogMessageEvent
 * for up to 60000 ms, so those lines wait until some code sets the event. The error variant then
 * ends the process with the given code.
 */
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Entities.Console
{
    public abstract class ConsoleLogTraceBase
    {
        private const int WAIT_SECONDS_CREATE_END_MS = 60000;

        /// <summary>
        /// The event is created unset, so until it is set, every background log call stalls for the
        /// full timeout before writing.
        /// </summary>
        public ManualResetEvent ManualResetLogMessageEvent { get; private set; }
        
        private readonly ILogger _logger;

        protected ConsoleLogTraceBase( ILogger logger)
        {
            
            ManualResetLogMessageEvent = new ManualResetEvent(false);
            _logger = logger;
        }

        protected void TraceLog(StringBuilder traceLogBuilder)
        {
            TraceLog(traceLogBuilder, false);
        }

        /// <summary>
        /// Because this overload is virtual and the background tasks go through it, an override
        /// also changes what those tasks write.
        /// </summary>
        protected virtual void TraceLog(StringBuilder traceLogBuilder, bool IsError)
        {
            TraceLog(_logger, traceLogBuilder, IsError);
        }

        protected void TraceLog(ILogger logger, StringBuilder traceLogBuilder, bool IsError)
        {
            if (traceLogBuilder != null && traceLogBuilder.Length > 0)
            {
                var logLineMessage = traceLogBuilder.ToString();

                // The line always reaches the console; when neither logger is available, only the
                // ILogger call is skipped.
                System.Console.Write(logLineMessage);
                if (!IsError)
                {
                    GetLogger(logger)?.Message(logLineMessage);
                }
                else
                {
                    GetLogger(logger)?.Error(logLineMessage);

                }

                // Clearing the builder lets the same instance be filled again for the next line.
                traceLogBuilder.Clear();
            }
        }


        protected void LogMessageTask(string logMessageValue,bool isError)
        {
            new Task(() =>
            {
                if (!string.IsNullOrEmpty(logMessageValue))
                {
                    LogMessageExecution(logMessageValue, isError);
                }
            }).Start();
        }

        protected void ErrorLogMessageTaskWitExit(string logMessageValue, int errorCode)
        {
            new Task(() =>
            {
                if (!string.IsNullOrEmpty(logMessageValue))
                {
                    LogMessageExecution(logMessageValue,true);

                    // The exit only follows a non-empty message; a null or empty message neither
                    // logs nor exits.
                    System.Environment.Exit(errorCode);
                }
            }).Start();
        }

        private ILogger GetLogger(ILogger logger)
        {
            if (logger != null)
            {
                return logger;
            }
            if (_logger != null)
            {
                return _logger;
            }

            return null;
        }
        
        private void LogMessageExecution(string logMessageValue,bool isError)
        {
            ManualResetLogMessageEvent.WaitOne(WAIT_SECONDS_CREATE_END_MS);

            var builder = new StringBuilder();

            builder.AppendLine(logMessageValue);
           
            TraceLog(builder,isError);
        }

    }
}
