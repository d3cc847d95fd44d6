using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Bralavia.Core.Adapters.Interfaces.Trace
{
    /// <summary>
    /// A stack of trace registers, newest first.
    /// </summary>
    public interface IStackTraceCaller : IEnumerable<ITraceRegister>
    {
        /// <summary>
        /// Push an item to the Stack as a register with the caller's details.
        /// </summary>
        void Push(string message,
            bool isAutomatic = false,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0);
    }
}
