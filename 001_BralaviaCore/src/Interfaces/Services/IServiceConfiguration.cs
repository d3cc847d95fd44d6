/*
 * Service configuration with read-only principal flags plus a settable logger and database
 * connection adapter.
 */
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Interfaces.Services
{
    public interface IServiceConfiguration
    {
        bool IsPrincipal { get; }

        bool IsPrincipalNoWait { get; }

        ILogger Logger { get; set; }

        IWgdbConnectionAdapter Connection { get; set; }
    }
}
