using System.Threading;
using Bralavia.Core.Adapters.Services.ConsoleBuilder;
using Bralavia.Core.Builders.Console;
using Bralavia.Core.Builders.Logger;
using Bralavia.Core.Infrastructure.Logger;
using Bralavia.Core.Infrastructure.Services;
using Bralavia.Core.ServiceComponents;
using Bralavia.Core.Services;
using Bralavia.Core.Validators;

namespace Bralavia.Example
{
    /// <summary>
    /// A service program built on the library: console start-up, file logging and one service
    /// component, running until it is closed or its owner process is gone.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // The log settings come from the arguments too, so they are applied before the logger
            // is made; Execute applies them again and logs what it applied.
            var settings = new ConsoleBuilderSettings();
            new ArgsSettingsServices(args).Apply(settings, null);
            var logger = new NLogLogger(new LoggerValidator(), new LogConfigurationBuilder().Create(settings.ServiceName, settings));

            new ConsoleBuilder<ConsoleBuilderSettings>(settings, args, logger).Execute();

            var configuration = new ServiceConfiguration(logger, new ExampleConnection(settings));
            var component = new ExampleComponent(new Service());
            component.Initialise(new ServiceComponentConfiguration(configuration, settings));
            component.Start();

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
