using System.Text;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Adapters.Interfaces
{
    /// <summary>
    /// Represents a class responsible for building the exit header(xml) for the console
    /// </summary>
    public interface IConsoleHeaderLogFactory
    {
        /// <summary>
        /// Gets headerLog in String format
        /// </summary>
        StringBuilder Create<T>(T settings) where T : ILogSettings, IDataConnection;
    }
}
