/*
 * Extends the service configuration with a close-handler switch, an owner process id and a timeout
 * for checking on that owner.
 */
using Bralavia.Core.Interfaces.Services;

namespace Bralavia.Core.Interfaces.ServiceComponent
{
    public interface IServiceComponentConfiguration : IServiceConfiguration
    {
        bool EnableCloseHandler { get; set; }
        int OwnerProcessId { get; set; }
        int CheckForOwnerServiceTimeOut { get; set; }
    }
}
