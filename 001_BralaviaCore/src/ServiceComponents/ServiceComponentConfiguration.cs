/*
 * Turns an IServiceConfiguration and console builder settings into the values ServiceComponent
 * reads. IsPrincipal and IsPrincipalNoWait are read from the wrapped configuration on each access.
 * Logger and Connection are copied once in the constructor.
 */
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Adapters.Services.ConsoleBuilder;
using Bralavia.Core.Interfaces;
using Bralavia.Core.Interfaces.ServiceComponent;
using Bralavia.Core.Interfaces.Services;

namespace Bralavia.Core.ServiceComponents
{
    /// <summary>
    /// Configuration settings for the service component.
    /// </summary>
    public class ServiceComponentConfiguration : IServiceComponentConfiguration
    {

        private IServiceConfiguration configuration { get; }

        /// <summary>
        /// True by default, so ServiceComponent.Initialise registers the console close handler
        /// unless a caller turns it off.
        /// </summary>
        public bool EnableCloseHandler { get; set; } = true;

        public bool IsPrincipal 
        {
            get { return configuration.IsPrincipal; }
        }
        public bool IsPrincipalNoWait
        {
            get { return configuration.IsPrincipalNoWait; }
        }

        public int OwnerProcessId { get; set; }

        public int CheckForOwnerServiceTimeOut { get; set; }

        public ILogger Logger { get; set; }
        public IWgdbConnectionAdapter Connection { get; set; }

        public ServiceComponentConfiguration(IServiceConfiguration serviceConfiguration, ConsoleBuilderSettings settings)
        {
            configuration = serviceConfiguration;
            Logger = configuration.Logger;
            Connection = configuration.Connection;

            // Null settings or non-numeric text give 0 for both values. An OwnerProcessId of 0
            // makes ServiceComponent.Start skip owner watching, and the timeout is the number of
            // seconds between owner checks.
            int.TryParse(settings is null ? "0" : settings.OwnerPid, out var pid);
            int.TryParse(settings is null ? "0" : settings.TimeOutCheckOwner, out var timeOut);
            OwnerProcessId = pid;
            CheckForOwnerServiceTimeOut = timeOut;
        }
    }
}
