/*
 * Contract for a component host that owns a common service, initialises it from configuration and
 * reacts to console control signals.
 */
using System;
using Bralavia.Core.Services.Dtos;
using Bralavia.Core.Services.Enums;

namespace Bralavia.Core.Interfaces.Services
{
    public interface IComponentService : IDisposable
    {
        ICommonService CommonService { get; set; }

        bool Initialise(ComponentServiceConfigurationDto configuration);

        bool CloseHandler(CtrlType sig);
    }
}
