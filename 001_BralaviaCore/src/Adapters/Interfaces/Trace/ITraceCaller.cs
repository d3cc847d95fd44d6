using System;

namespace Bralavia.Core.Adapters.Interfaces.Trace
{
    /// <summary>
    /// A container of traces that a listener can write into.
    /// </summary>
    public interface ITraceCaller
    {
        /// <summary>
        /// Returns the items storage.
        /// </summary>
        IStackTraceCaller StackCaller { get; }

        /// <summary>
        /// Sets the level of indentation.
        /// </summary>
        int IndentLevel { get; set; }

        /// <summary>
        /// Unique identifier for the caller.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Returns the indentation for the current level.
        /// </summary>
        string AddIndent(bool addExtraIndent = false);
    }
}
