/*
 * Contract for turning a raw console argument array into a key/value map.
 */
using System.Collections.Generic;

namespace Bralavia.Core.Interfaces.Console
{
  public interface IConsoleArgumentsConverter
  {
    Dictionary<string, string> Convert(string[] consoleArguments);
  }
}
