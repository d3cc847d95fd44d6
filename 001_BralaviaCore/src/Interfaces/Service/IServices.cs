/*
 * Services initialise from a configuration and return a success flag; components can also start,
 * execute and handle a close signal of type CtrlType, and both kinds are disposable.
 */
using System;
using Bralavia.Core.Services.Enums;

namespace Bralavia.Core.Interfaces.Service
{
    public interface IService : IDisposable
    {
        bool Initialise(IServiceConfiguration configuration);
    }

    public interface IServiceComponent : IDisposable
    {
        bool Initialise(IServiceComponentConfiguration configuration);
        bool CloseHandler(CtrlType sig);
        bool Execute();
        bool Start();
    }
}
