/*
 * Contract for applying parsed console arguments to a settings object, exposing the parsed map.
 */
using System;

namespace Bralavia.Core.Interfaces.Console
{
  public interface IArgsSettingsServices
  {
    System.Collections.Generic.Dictionary<string, string> DictArguments { get; }
    void Apply<S>(S consoleArgsSettings, Action<string, bool> onLogMessage);
  }
}
