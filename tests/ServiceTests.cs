/*
 * Runs the service layer against a TestConnection and reads each service's state through
 * TestSupport.Status. Tests poll with TestSupport.WaitFor because services change state
 * asynchronously. ComponentService wraps a CommonService, and the nested Component subclasses
 * ServiceComponent with an Execute that signals an event, so a test can see that Start reached it.
 * The states checked are RUNNING, STANDBY and STOPPED. Tests that start a service end it through
 * Dispose, a Ctrl+C signal or a using block.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Bralavia.Core.Adapters.Services.ConsoleBuilder;
using Bralavia.Core.Infrastructure.Logger;
using Bralavia.Core.Infrastructure.Services;
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.ServiceComponents;
using Bralavia.Core.Services;
using Bralavia.Core.Services.Dtos;
using Bralavia.Core.Validators;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class ServiceTests
    {
        // The native close handler keeps calling into the service it registered.
        private static ComponentService _registered;

        /// <summary>
        /// One logger, built without a configuration, is shared by every test in the class.
        /// </summary>
        private readonly ILogger _logger = new NLogLogger(new LoggerValidator());

        private class Component : ServiceComponent
        {
            /// <summary>
            /// Starts unsignalled; Execute sets it so a test can wait for it with a timeout.
            /// </summary>
            public readonly ManualResetEvent Executed = new ManualResetEvent(false);

            public Component() : base(new Service()) { }

            /// <summary>
            /// ManualResetEvent.Set returns true on success, and that value becomes Execute's
            /// result.
            /// </summary>
            public override bool Execute() => Executed.Set();
        }

        [Fact]
        public void ComponentServiceRunsTheCommonServiceUntilCtrlC()
        {
            var connection = new TestConnection();
            _registered = new ComponentService(new CommonService());

            Assert.True(_registered.Initialise(new ComponentServiceConfigurationDto { Logger = _logger, Connection = connection }));
            Assert.True(TestSupport.WaitFor(() => TestSupport.Status(connection.ServiceName) == "RUNNING"));
            // Once running, the common service is principal; after the stop it no longer is.
            Assert.True(_registered.CommonService.IsPrincipal);

            // Sends SIGINT, the signal Ctrl+C raises, to this test process, so the close handler
            // left at its default here stops the service.
            Process.Start("kill", "-INT " + Process.GetCurrentProcess().Id).WaitForExit();

            Assert.True(TestSupport.WaitFor(() => TestSupport.Status(connection.ServiceName) == "STOPPED"));
            Assert.False(_registered.CommonService.IsPrincipal);
        }

        [Fact]
        public void ComponentServiceOnStandByIsNotPrincipalAndStopsOnDispose()
        {
            var connection = new TestConnection();
            var service = new ComponentService(new CommonService());

            // With StandByOnIsPrincipal set, the service waits in STANDBY instead of RUNNING and
            // is not principal; the close handler is turned off.
            service.Initialise(new ComponentServiceConfigurationDto { Logger = _logger, Connection = connection, StandByOnIsPrincipal = true, EnableCloseHandler = false });
            Assert.True(TestSupport.WaitFor(() => TestSupport.Status(connection.ServiceName) == "STANDBY"));
            Assert.False(service.CommonService.IsPrincipal);
            // The status is read once without polling, so the service must already be stopped when
            // Dispose returns.
            service.Dispose();

            Assert.Equal("STOPPED", TestSupport.Status(connection.ServiceName));
        }

        [Fact]
        public void CommonServiceStartReturnsOnceStopped()
        {
            var connection = new TestConnection();
            var service = new CommonService();
            Assert.True(service.Initialise(new CommonServiceConfigurationDto { Logger = _logger, Connection = connection }));

            // Start blocks while the service runs, so it runs on a task; Dispose on this thread
            // ends it, and Start must then return true within ten seconds.
            var running = Task.Run(() => service.Start());
            Assert.True(TestSupport.WaitFor(() => TestSupport.Status(connection.ServiceName) == "RUNNING"));
            service.Dispose();

            Assert.True(running.Wait(10000) && running.Result);
        }

        [Fact]
        public void ComponentServiceRefusesAnIncompleteConfiguration()
        {
            var service = new ComponentService(new CommonService());

            // Each case leaves out one part and ParamName names it; an empty LocalIP raises a
            // plain ArgumentException instead.
            Assert.Equal("configuration", Assert.Throws<ArgumentNullException>(() => service.Initialise(null)).ParamName);
            Assert.Equal("Logger", Assert.Throws<ArgumentNullException>(() => service.Initialise(new ComponentServiceConfigurationDto { Connection = new TestConnection() })).ParamName);
            Assert.Equal("Connection", Assert.Throws<ArgumentNullException>(() => service.Initialise(new ComponentServiceConfigurationDto { Logger = _logger })).ParamName);
            Assert.Throws<ArgumentException>(() => service.Initialise(new ComponentServiceConfigurationDto { Logger = _logger, Connection = new TestConnection { LocalIP = "" } }));
            Assert.Equal("CommonService", Assert.Throws<ArgumentNullException>(() => new ComponentService(null).Initialise(new ComponentServiceConfigurationDto { Logger = _logger, Connection = new TestConnection() })).ParamName);
        }

        [Fact]
        public void ServiceComponentStartsTheServiceAndRunsExecute()
        {
            var connection = new TestConnection();
            var settings = new ConsoleBuilderSettings();
            // The component configuration wraps a ServiceConfiguration built from the shared
            // logger and the connection, and IsPrincipal is read back from it after Initialise.
            var configuration = new ServiceComponentConfiguration(new ServiceConfiguration(_logger, connection), settings) { EnableCloseHandler = false };

            using (var component = new Component())
            {
                // Initialise alone brings the service to RUNNING; Start then leads to Execute,
                // which is awaited for up to ten seconds.
                Assert.True(component.Initialise(configuration));
                Assert.True(TestSupport.WaitFor(() => TestSupport.Status(connection.ServiceName) == "RUNNING"));
                Assert.True(configuration.IsPrincipal);
                Assert.True(component.Start());
                Assert.True(component.Executed.WaitOne(10000));
            }

            // Leaving the using block disposes the component, and that stops the service.
            Assert.Equal("STOPPED", TestSupport.Status(connection.ServiceName));
        }

        [Fact]
        public void ServiceComponentRefusesAnIncompleteConfiguration()
        {
            // Null settings and a null LocalIP: Initialise(null) raises ArgumentNullException,
            // while this configuration raises exactly ArgumentException.
            var configuration = new ServiceComponentConfiguration(new ServiceConfiguration(_logger, new TestConnection { LocalIP = null }), null);

            Assert.Throws<ArgumentNullException>(() => new Component().Initialise(null));
            Assert.Throws<ArgumentException>(() => new Component().Initialise(configuration));
        }
    }
}
