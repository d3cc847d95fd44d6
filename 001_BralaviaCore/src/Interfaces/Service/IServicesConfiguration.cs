/*
 * Configuration given to service initialisation: a read-only principal flag, a logger and a
 * database connection adapter; component configuration adds a switch for the close handler.
 */
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Interfaces.Service
{
    public interface IServiceConfiguration
    {
        bool IsPrincipal { get; }
        ILogger Logger { get; set; }
        IWgdbConnectionAdapter Connection { get; set; }
    }

    public interface IServiceComponentConfiguration : IServiceConfiguration
    {
        bool EnableCloseHandler { get; set; }
    }
}
