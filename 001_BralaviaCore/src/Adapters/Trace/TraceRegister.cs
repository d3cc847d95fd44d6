using System;
using System.IO;
using Bralavia.Core.Adapters.Interfaces.Trace;

namespace Bralavia.Core.Adapters.Trace
{
    /// <summary>
    /// A class that stores all items's information
    /// </summary>
    public class TraceRegister : ITraceRegister
    {
        /// <summary>
        /// Saves when it was created
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// Saves if it was created from AutomaticTraceListener or not.
        /// </summary>
        public bool Automatic { get; private set; }

        /// <summary>
        /// Save the caller's message
        /// </summary>
        public string CallerMessage { get; private set; }

        /// <summary>
        /// Saves the caller's member name
        /// </summary>
        public string CallerMemberName { get; private set; }

        /// <summary>
        /// Saves the caller's file path.
        /// </summary>
        public string CallerFilePath { get; private set; }

        /// <summary>
        /// Saves the caller's lime number.
        /// </summary>
        public int CallerLineNumber { get; private set; }

        /// <summary>
        /// Initialize a instance of TraceRegister.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="callerMethod">Caller's message</param>
        /// <param name="callerMemberName">Caller's member name</param>
        /// <param name="callerFilePath">Caller's file path</param>
        /// <param name="callerLineNumber">Caller's line number</param>
        /// <param name="isautomatic"></param>
        public TraceRegister(DateTime time,
            string callerMethod,
            string callerMemberName,
            string callerFilePath,
            int callerLineNumber,
            bool isautomatic = false)
        {
            Time = time;
            // Manual entries default to false, so caller details are printed for them.
            Automatic = isautomatic;
            CallerMessage = callerMethod;
            CallerMemberName = callerMemberName;
            CallerFilePath = callerFilePath;
            CallerLineNumber = callerLineNumber;
        }

        public override string ToString()
        {
            // Automatic entries omit caller details because they would name the listener, not the
            // real caller.
            var callerInfo = Automatic == false
                ? $", CallerMemberName: '{CallerMemberName}', CallerFile: {Path.GetFileName(CallerFilePath)}, CallerLineNumber: {CallerLineNumber}"
                : string.Empty;

            // The pattern is hours:minutes:seconds:microseconds with colons throughout, e.g.
            // 14:05:09:123456; DateTime resolution limits how fine the last digits are.
            return $"Time: {Time.ToString("HH:mm:ss:ffffff")}, Auto: {(Automatic ? 1 : 0)}, CallerMessage: '{CallerMessage}'{callerInfo}";
        }
    }
}
