using Bralavia.Core.Entities.Console;

namespace Bralavia.Core.Adapters.Services.ConsoleBuilder
{
    /// <summary>
    /// Settings of a console builder: the console configuration plus the owner process to watch,
    /// both as strings so "/ownerpid:" and "/timeoutcheckowner:" arguments can set them.
    /// </summary>
    public class ConsoleBuilderSettings : ConsoleConfiguration
    {
        public string OwnerPid { get; set; }

        public string TimeOutCheckOwner { get; set; }
    }
}
