/*
 * Disposable component lifecycle: initialise with a configuration, execute, start, and answer
 * close signals given as CtrlType; each step returns a bool.
 */
using System;
using Bralavia.Core.Services.Enums;

namespace Bralavia.Core.Interfaces.ServiceComponent
{
    public interface IServiceComponent : IDisposable
    {
        bool Initialise(IServiceComponentConfiguration configuration);

        bool CloseHandler(CtrlType sig);

        bool Execute();

        bool Start();
    }
}
