/*
 * Registers dependencies in a Unity container, either one the caller passes in or one the builder
 * creates and returns, with overloads that take ModuleSegments; GetDependencies returns the
 * mappings themselves without any container.
 */
using Unity;
using Bralavia.Core.Enums;

namespace Bralavia.Core.Interfaces.Dependency
{
    public interface IDependencyBuilder
    {
        void Initialize(IUnityContainer container);
        void Initialize(IUnityContainer container, ModuleSegments segments);
        IUnityContainer Initialize();
        IUnityContainer Initialize(ModuleSegments segments);
        IDependencies GetDependencies();
        IDependencies GetDependencies(ModuleSegments segments);
    }
}
