/*
 * Contract for placing a config file when the expected one is absent.
 */
using System;

namespace Bralavia.Core.Interfaces.Console
{
  public interface IFileConfigServices
  {
    void CopyIfNeeded(Action<string, bool> onLogMessage);
  }
}
