using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using Bralavia.Core.Adapters.Interfaces.Trace;

namespace Bralavia.Core.Adapters.Trace
{
    /// <summary>
    /// Abstract class that provide methods to start the trace, it must be extended.
    /// </summary>
    public abstract class TraceCaller : ITraceCaller, IDisposable
    {
        /// <summary>
        /// Returns the items storage.
        /// </summary>
        public IStackTraceCaller StackCaller { get; private set; }

        /// <summary>
        /// Sets the level of indentation.
        /// </summary>
        public int IndentLevel { get; set; }

        /// <summary>
        /// Unique identifier for TraceCaller.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Each instance gets a fresh Id, which keys the listener name and keeps listeners of
        /// different instances apart.
        /// </summary>
        protected TraceCaller()
        {
            StackCaller = new StackTraceCaller();
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Attach an AutomaticTraceListener to the TraceListener instance.
        /// </summary>
        protected void AddTraceListener()
        {
            // Calling this more than once adds several listeners with the same name, and each
            // trace is then recorded once per listener.
            System.Diagnostics.Trace.Listeners.Add(new AutomaticTraceListener(this));
        }

        public void Dispose()
        {
            // Removal is by name, so only the first listener with this name is taken off; nothing
            // else is released.
            System.Diagnostics.Trace.Listeners.Remove($"AutomaticTrace_{Id:N}");
        }

        /// <summary>
        /// Push an item to the Stack as a TraceRegister.
        /// </summary>
        /// <param name="message">Caller's message</param>
        /// <param name="memberName">Automatically filled</param>
        /// <param name="sourceFilePath">Automatically filled</param>
        /// <param name="sourceLineNumber">Automatically filled</param>
        public void Trace(string message,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            // Manual entries get one level deeper than IndentLevel, e.g. IndentLevel 2 gives 12
            // spaces, while automatic entries use IndentLevel alone.
            StackCaller.Push($"{AddIndent(true)}{message}",
                default,
                memberName,
                sourceFilePath,
                sourceLineNumber);
        }

        /// <summary>
        /// Insert a string with a certain level of indentation, using "    " as indent of tab.
        /// </summary>
        /// <param name="addExtraIndent">If it's true, the method will consider an additional indentation.</param>
        /// <returns>a string with indentation.</returns>
        public string AddIndent(bool addExtraIndent = false)
        {
            var strIndent = new StringBuilder();

            var level = 0;
            // A negative IndentLevel adds no indentation.
            while (level < IndentLevel + (addExtraIndent ? 1 : 0))
            {
                strIndent.Append("    ");

                level++;
            }

            return strIndent.ToString();
        }
    }
}
