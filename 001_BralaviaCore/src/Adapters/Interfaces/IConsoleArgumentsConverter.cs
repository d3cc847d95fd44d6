/*
 * Turns raw console argument strings into a string-keyed dictionary of values.
 */
using System.Collections.Generic;

namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IConsoleArgumentsConverter
    {
        Dictionary<string, string> Convert(string[] consoleArguments);
    }
}
