/*
 * Contract for building start-up banner text from settings that carry both log and database
 * values.
 */
using System.Text;
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Interfaces.Console
{
  public interface IConsoleHeaderLogBuilder
  {
    StringBuilder Create<T>(T settings) where T : Logger.ILogSettings, Database.IDataConnection;
  }
}
