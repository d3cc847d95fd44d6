/*
 * Parses command-line arguments of the form /key:value into a dictionary with one entry per
 * argument. An argument that does not match keeps its whole text as the key, with "ERROR_KEY" as
 * the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Bralavia.Core.Interfaces.Console;

namespace Bralavia.Core.Converters.Console
{
    public class ConsoleArgumentsConverter : IConsoleArgumentsConverter
    {
        public Dictionary<string, string> Convert(string[] consoleArguments)
        {
            if (consoleArguments == null)
            {
                throw new ArgumentNullException(nameof(consoleArguments));
            }

            // If two arguments produce the same key, such as a repeated switch, ToDictionary
            // throws ArgumentException.
            return consoleArguments.Select(arg =>
            {
                // The pattern is not anchored. The key runs up to the first colon and the value up
                // to the next slash, so "/log:debug" gives key "log" and value "debug".
                var regex = new Regex(@"(\/(?<key>(.[^:]*)):{1}(?<value>.[^\/]*))\s*");
                var match = regex.Match(arg);
                if (match.Success)
                {
                    var key = match.Groups["key"].Value;
                    var value = match.Groups["value"].Value;
                    return new Tuple<string, string>(key, value);
                }

                return new Tuple<string, string> (arg,"ERROR_KEY");
            }

            ).ToDictionary(p => p.Item1, v => v.Item2);
        }
    }
}
