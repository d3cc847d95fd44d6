/*
 * Read-only view of one trace entry: its time, message and caller location.
 */
using System;

namespace Bralavia.Core.Adapters.Interfaces.Trace
{
    public interface ITraceRegister
    {
        DateTime Time { get; }
        /// <summary>
        /// True marks listener-captured entries, whose text omits caller details.
        /// </summary>
        bool Automatic { get; }
        string CallerMessage { get; }
        string CallerMemberName { get; }
        string CallerFilePath { get; }
        int CallerLineNumber { get; }
    }
}
