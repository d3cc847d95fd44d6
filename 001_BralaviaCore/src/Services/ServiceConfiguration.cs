/*
 * Bundles the logger and the database connection for a service, implementing two configuration
 * interfaces.
 */
using WELVOLIA.Common;
using Bralavia.Core.Interfaces;
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Interfaces.Service;

namespace Bralavia.Core.Services
{
    public class ServiceConfiguration : IServiceConfiguration, Interfaces.Services.IServiceConfiguration
    {
        public ILogger Logger { get; set; }

        public IWgdbConnectionAdapter Connection { get; set; }

        /// <summary>
        /// Evaluated on every read from the connection's service name, so a null Connection throws.
        /// IsPrincipalNoWait returns the same value.
        /// </summary>
        public bool IsPrincipal => WELVOLIA.Common.Services.IsPrincipal(Connection.ServiceName);

        public bool IsPrincipalNoWait => IsPrincipal;

        public ServiceConfiguration(ILogger logger, IWgdbConnectionAdapter connection)
        {
            Logger = logger;
            Connection = connection;
        }
    }
}
