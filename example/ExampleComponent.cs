/*
 * Service component whose Execute never returns: it logs the service name and a round number
 * starting at 1, then sleeps five seconds, for as long as the process lives.
 */
using System.Threading;
using Bralavia.Core.Interfaces.Services;
using Bralavia.Core.ServiceComponents;

namespace Bralavia.Example
{
    /// <summary>
    /// The program's work: a line logged every five seconds.
    /// </summary>
    internal class ExampleComponent : ServiceComponent
    {
        public ExampleComponent(IService service)
            : base(service)
        {
        }

        public override bool Execute()
        {
            for (var count = 1; ; count++)
            {
                Configuration.Logger.Message("{0} at work, round {1}", Configuration.Connection.ServiceName, count);
                Thread.Sleep(5000);
            }
        }
    }
}
