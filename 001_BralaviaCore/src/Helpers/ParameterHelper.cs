/*
 * Reads command-line switches, ignoring case; Contains needs a whole argument to match, while
 * GetString and GetInteger match by prefix.
 */
using System.Linq;

namespace Bralavia.Core.Helpers
{
    public static class ParameterHelper
    {
        public static bool Contains(string[] args, string parameterName)
        {           
            return args.Contains(parameterName, System.StringComparer.InvariantCultureIgnoreCase);
        }

        public static string GetString(string[] args, string parameterName)
        {
            // Takes the first argument that starts with the name and returns what follows it. With
            // "/Port=8080" and the name "/Port=", the result is "8080"; with no match it is "".
            var parameter = args.FirstOrDefault(arg => arg.StartsWith(parameterName, System.StringComparison.InvariantCultureIgnoreCase)) ?? "";

            return parameter == "" ? parameter : parameter.Substring(parameterName.Length);
        }

        public static int GetInteger(string[] args, string parameterName)
        {
            // A missing or non-numeric value leaves the out variable at 0, and 0 is returned.
            int.TryParse(GetString(args, parameterName), out int value);

            return value;
        }
    }
}
