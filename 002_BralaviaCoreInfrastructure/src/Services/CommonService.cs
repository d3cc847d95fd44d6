/*
 * Runs a service's lifecycle: Initialise copies the logger, connection adapter and stand-by flag
 * from a configuration object and initialises the connection. Start and Stop then report status
 * through the WELVOLIA.Common.ServiceStatus helpers using the connection's name, local IP and
 * version. A manual reset event created in the constructor is shared by Start and Stop. Every
 * public operation returns false instead of throwing when a caught exception occurs.
 */
namespace Bralavia.Core.Infrastructure.Services
{
    using Core.Interfaces.Logger;
    using Core.Interfaces;
    using Core.Interfaces.Services;
    using Core.Services.Dtos;
    using System;
    using System.Threading;

    public class CommonService : ICommonService, IDisposable
    {
        private ILogger _logger;
        private IWgdbConnectionAdapter _connection;

        /// <summary>
        /// Copied from the configuration and passed unchanged to every status call.
        /// </summary>
        private bool _standBy;

        /// <summary>
        /// Not cached: each read queries by service name, so the connection must already be set by
        /// Initialise.
        /// </summary>
        public bool IsPrincipal => GetIsPrincipal();

        private ManualResetEvent _stopEvent;

        public CommonService()
        {
            _stopEvent = new ManualResetEvent(false);
        }

        public bool Initialise(CommonServiceConfigurationDto configuration)
        {
            var result = true;
            try
            {
                _standBy = configuration.StandByOnIsPrincipal;
                // The logger is assigned before the connection is initialised so that a failure
                // inside Initialize can still be logged by the catch block.
                _logger = configuration.Logger;
                _connection = configuration.Connection;

                _connection.Initialize();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
                result = false;
            }

            return result;
        }

        public bool Start()
        {
            // This runs outside the try, so Start relies on Initialise having set both the logger
            // and the connection.
            _logger.Message("Start CommoService: ServiceName {0}", _connection.ServiceName);

            var result = true;

            try
            {
                // RunningService is only reached when InitService returns true; if it returns
                // false, Start still returns true.
                if (WELVOLIA.Common.ServiceStatus.InitService(_stopEvent,
                                              _connection.ServiceName,
                                              _connection.LocalIP,
                                              _standBy,
                                              _connection.Version))
                {
                    WELVOLIA.Common.ServiceStatus.RunningService(_stopEvent,
                                                 _connection.ServiceName,
                                                 _connection.LocalIP,
                                                 _standBy,
                                                 _connection.Version);
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
                result = false;
            }

            return result;
        }

        public bool Stop()
        {
            var result = true;

            try
            {
                _logger.Message("Stopping Service: ServiceName {0}", _connection.ServiceName);
                // STOPPING is published before the event is set and STOPPED after it, so the two
                // statuses bracket the shutdown.
                WELVOLIA.Common.ServiceStatus.SetServiceStatus(_connection.ServiceName,
                                               _connection.LocalIP,
                                               _standBy,
                                               _connection.Version,
                                               "STOPPING");

                // Signals the stop event, so the running wait started by Start ends.
                _stopEvent.Set();
                Thread.Sleep(500);

                _logger.Verbose("Stopped Service: ServiceName {0}", _connection.ServiceName);
                WELVOLIA.Common.ServiceStatus.SetServiceStatus(_connection.ServiceName,
                                               _connection.LocalIP,
                                               _standBy,
                                               _connection.Version,
                                               "STOPPED");
                // With both 500 ms pauses, a Stop that succeeds takes at least one second.
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                // The logger is unset when the service was never initialised.
                _logger?.Exception(ex);
                result = false;
            }
            return result;
        }

        public void Dispose()
        {
            // Disposing runs the full stop sequence, with its status updates and pauses, and
            // ignores its result.
            Stop();
        }

        private bool GetIsPrincipal()
        {
            return WELVOLIA.Common.Services.IsPrincipal(_connection.ServiceName);
        }
    }
}
