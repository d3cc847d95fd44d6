using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Text;
using Bralavia.Core.Adapters.Interfaces.Trace;

namespace Bralavia.Core.Adapters.Trace
{
    /// <summary>
    /// IStackTraceCaller implementation as a Stack of TraceRegister that stores any items pushed.
    /// </summary>
    public class StackTraceCaller : IStackTraceCaller
    {
        private readonly Stack<ITraceRegister> _stackTraceRegister;
        public StackTraceCaller() => _stackTraceRegister = new Stack<ITraceRegister>();

        /// <summary>
        /// A Stack built from a sequence pops its last element first, so the collection's order is
        /// reversed on output.
        /// </summary>
        public StackTraceCaller(IEnumerable<ITraceRegister> collection) =>
            _stackTraceRegister = new Stack<ITraceRegister>(collection);

        public IEnumerator<ITraceRegister> GetEnumerator() => _stackTraceRegister.GetEnumerator();

        public void Push(ITraceRegister item) => _stackTraceRegister.Push(item);

        /// <summary>
        /// Push an item to the Stack as a TraceRegister.
        /// </summary>
        /// <param name="message">Caller's message</param>
        /// <param name="isAutomatic">
        /// If is true, the register will be considered as created automatically using AutomaticTraceListener
        /// </param>
        /// <param name="memberName">Automatically filled</param>
        /// <param name="sourceFilePath">Automatically filled</param>
        /// <param name="sourceLineNumber">Automatically filled</param>
        public void Push(string message,
            bool isAutomatic = false,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            // Local time is stored, so entries can appear out of order across a clock or
            // daylight-saving change.
            var newEvent = new TraceRegister(System.DateTime.Now,
                message,
                memberName,
                sourceFilePath,
                sourceLineNumber,
                isAutomatic);

            Push(newEvent);
        }

        IEnumerator IEnumerable.GetEnumerator() => _stackTraceRegister.GetEnumerator();

        public override string ToString()
        {
            var strBuilder = new StringBuilder();

            // ToArray yields newest first and leaves the stack unchanged, so output is newest
            // first and repeatable.
            foreach (var item in _stackTraceRegister.ToArray())
            {
                strBuilder.AppendLine(item.ToString());
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// With clear set, empties the stack while writing it, newest first; without it, leaves the
        /// stack as ToString() does. Returns an empty string if nothing was pushed.
        /// </summary>
        public string ToString(bool clear)
        {
            if (!clear)
            {
                return ToString();
            }

            var strBuilder = new StringBuilder();

            while (_stackTraceRegister.Count > 0)
            {
                var item = _stackTraceRegister.Pop();

                strBuilder.AppendLine(item.ToString());
            }

            return strBuilder.ToString();
        }
    }
}
