/*
 * Declares an initialization contract around a Unity container: overloads either take a container
 * to set up or return one, each with or without a ModuleSegments argument, and GetDependencies
 * yields IDependencies the same way.
 */
using Unity;
using Bralavia.Core.Adapters.Enums;
using Bralavia.Core.Adapters.Interfaces;

namespace Bralavia.Core.Infrastructure.Services.Interfaces
{
    public interface IInitService
    {
        void Initialize(IUnityContainer container);
        void Initialize(IUnityContainer container, ModuleSegments segments);
        /// <summary>
        /// These overloads take no container and hand one back to the caller.
        /// </summary>
        IUnityContainer Initialize();
        IUnityContainer Initialize(ModuleSegments segments);
        IDependencies GetDependencies();
        IDependencies GetDependencies(ModuleSegments segments);
    }
}
