using System.Diagnostics;
using Bralavia.Core.Adapters.Interfaces.Trace;

namespace Bralavia.Core.Adapters.Trace
{
    /// <summary>
    /// A custom TraceListener that automatically insert any trace performed with System.Diagnostics.
    /// </summary>
    public class AutomaticTraceListener : TraceListener
    {
        private readonly ITraceCaller _traceCaller;

        /// <summary>
        /// Initialize AutomaticTraceListener using a ITraceCaller as traces container.
        /// </summary>
        /// <param name="traceCaller"></param>
        public AutomaticTraceListener(ITraceCaller traceCaller)
        {
            // The name must match the one Dispose removes by, formatted as 32 hex digits with no
            // hyphens.
            Name = $"AutomaticTrace_{traceCaller.Id:N}";

            _traceCaller = traceCaller;
            _traceCaller.IndentLevel = IndentLevel;
        }

        public override void Write(string message)
        {
            // Synced on every write so the text follows the indentation of
            // System.Diagnostics.Trace at that moment.
            _traceCaller.IndentLevel = IndentLevel;

            // Marked automatic, so the caller fields hold this listener's member name rather than
            // the code that traced.
            _traceCaller.StackCaller.Push($"{_traceCaller.AddIndent()}{message}", true);
        }

        public override void WriteLine(string message)
        {
            // Both write paths produce one register each; no line buffering is done.
            Write(message);
        }
    }
}
