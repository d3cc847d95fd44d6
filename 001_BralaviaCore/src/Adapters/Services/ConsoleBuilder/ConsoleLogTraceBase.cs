using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Adapters.Services.ConsoleBuilder
{
    /// <summary>
    /// Base class to forward console output to the logger
    /// </summary>
    public abstract class ConsoleLogTraceBase
    {
        private readonly ILogger _logger;

        // Tiempo máximo de espera
        private const Int32 WAIT_SECONDS_CREATE_END_MS = 60 * 1000; // 60s

        /// <summary>
        ///  Obtiene el ManualResetEvent utilizado para la finalización de LogMessage
        /// </summary>
        public ManualResetEvent ManualResetLogMessageEvent { get; private set; }

        /// <summary>
        /// Instantiate the class using <see cref="ILogger"/>
        /// </summary>
        protected ConsoleLogTraceBase(ILogger logger)
        {
            // Starts unsignaled, so every queued log call waits the full timeout in
            // LogMessageExecution until something calls Set on this event.
            ManualResetLogMessageEvent = new ManualResetEvent(false);
            _logger = logger;
        }

        /// <summary>
        /// Forward a non-error notification to the logger
        /// </summary>
        protected void TraceLog(StringBuilder traceLogBuilder)
        {
            // Routes to the virtual overload, so a subclass override of TraceLog also applies to
            // non-error messages.
            TraceLog(traceLogBuilder, false);
        }

        /// <summary>
        /// Write <see cref="StringBuilder"/> in Console and send to <see cref="ILogger"/>
        /// </summary>
        /// <param name="traceLogBuilder"></param>
        /// <param name="IsError"> Selects if it is an error log on the logger</param>
        protected virtual void TraceLog(StringBuilder traceLogBuilder, bool IsError)
        {
            TraceLog(_logger, traceLogBuilder, IsError);
        }

        /// <summary>
        /// A null logger argument falls back to the instance logger. If both are null, the text
        /// only goes to the console.
        /// </summary>
        protected void TraceLog(ILogger logger, StringBuilder traceLogBuilder, bool IsError)
        {
            // Null or empty builders are ignored: nothing is written and nothing is cleared.
            if (traceLogBuilder != null && traceLogBuilder.Length > 0)
            {
                var logMessage = traceLogBuilder.ToString();

                // Se muestra en la consola
                Console.Write(logMessage);

                // Se enviar el log al logger
                if (!IsError)
                {
                    GetLogger(logger)?.Message(logMessage);
                }
                else
                {
                    GetLogger(logger)?.Error(logMessage);
                }

                // Clearing lets the caller reuse the builder without writing the same text again
                // on the next call.
                traceLogBuilder.Clear();
            }
        }

        /// <summary>
        /// When <see cref="ILogger"/> is enabled it creates a thread to log the message
        /// </summary>
        protected void LogMessageTask(string logMessageValue, bool isError)
        {
            // Fire-and-forget: the caller does not wait, and messages queued close together may be
            // written in any order.
            new Task(() =>
            {
                if (!string.IsNullOrEmpty(logMessageValue))
                {
                    LogMessageExecution(logMessageValue, isError);
                }
            }).Start();
        }

        /// <summary>
        /// When <see cref="ILogger"/> is enabled it creates a thread to log the message, after Console.Exit is executed
        /// </summary>
        protected void ErrorLogMessageTaskWitExit(string logMessageValue, int errorCode)
        {
            // The process ends from a background task once the message is logged, so the caller
            // keeps running until then.
            new Task(() =>
            {
                if (!string.IsNullOrEmpty(logMessageValue))
                {
                    LogMessageExecution(logMessageValue, true);

                    // Reached only for a non-empty message; with a null or empty message the
                    // process does not exit.
                    Environment.Exit(errorCode);
                }
            }).Start();
        }

        /// <summary>
        /// Gets the ILogger instance
        /// </summary>
        private ILogger GetLogger(ILogger logger)
        {
            // Se utilizara el logger indicado en caso que no sea nulo
            if (logger != null)
            {
                // An explicit logger wins over the one given to the constructor.
                return logger;
            }

            if (_logger != null)
            {
                return _logger;
            }

            return null;
        }

        /// <summary>
        /// When <see cref="ILogger"/> is enabled it creates the execution to log the message
        /// </summary>
        private void LogMessageExecution(string logMessageValue, bool isError)
        {
            // Blocks for up to 60 000 ms (60 * 1000) if the event is never set. It then logs
            // anyway, since the wait result is ignored.
            ManualResetLogMessageEvent.WaitOne(WAIT_SECONDS_CREATE_END_MS);

            var traceLogBuilder = new StringBuilder();

            // AppendLine adds the line break, so each queued message appears on its own line.
            traceLogBuilder.AppendLine(logMessageValue);
            TraceLog(traceLogBuilder, isError);
        }
    }
}
