using System;
using Bralavia.Constants.Components.Core.Service.Component;

namespace Bralavia.Core.Interfaces.ServiceComponent
{
    public interface IServiceComponent : IDisposable
    {
        bool Initialise(IServiceComponentConfiguration configuration);

        /// <summary>
        /// The CtrlType argument identifies the console control signal being handled.
        /// </summary>
        bool CloseHandler(CtrlType sig);

        bool Execute();

        bool Start();
    }
}
