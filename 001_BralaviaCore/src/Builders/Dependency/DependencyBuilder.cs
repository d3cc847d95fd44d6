/*
 * Registers dependency sets into a Unity container, choosing the sets by ModuleSegments flags. The
 * constructor receives one set per segment, and GetDependencies picks the set for each flag
 * present, merging them when more than one applies. Every Initialize overload hands the result to
 * a new DependencyService over the supplied container or a new one. The container and service
 * fields are replaced on every Initialize call, and the overloads without a container argument
 * return the container they created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Bralavia.Core.Entities;
using Bralavia.Core.Enums;
using Bralavia.Core.Interfaces.Dependency;
using Bralavia.Core.Services.Dependency;

namespace Bralavia.Core.Builders.Dependency
{
  public class DependencyBuilder : IDependencyBuilder
  {
    protected DependencyService _dependenciyService;
    protected IUnityContainer _unityContainer;
    protected IDictionary<ModuleSegments, Bralavia.Core.Interfaces.Dependency.IDependencies> _injectionSegments;

    public DependencyBuilder(IDictionary<ModuleSegments, IDependencies> injectionSegments)
    {
      _injectionSegments = injectionSegments;
    }

    public void Initialize(IUnityContainer container)
    {
      LoadDependencyService(container, GetDependencies(ModuleSegments.Base));
    }

    public void Initialize(IUnityContainer container, ModuleSegments segments)
    {
      LoadDependencyService(container, GetDependencies(segments));
    }

    public IUnityContainer Initialize()
    {
      LoadDependencyService(new UnityContainer(), GetDependencies(ModuleSegments.Base));
      return _unityContainer;
    }

    public IUnityContainer Initialize(ModuleSegments segments)
    {
      LoadDependencyService(new UnityContainer(), GetDependencies(segments));
      return _unityContainer;
    }

    public IDependencies GetDependencies()
    {
      return GetDependencies(ModuleSegments.Base);
    }

    /// <summary>
    /// Flags are visited in ascending value order, so for Base | UISite (1 + 8 = 9) the Base set
    /// comes first, then UISite. A flag with no entry in the map makes First throw
    /// InvalidOperationException. A value with no defined flag set, such as 0, returns null.
    /// </summary>
    public IDependencies GetDependencies(ModuleSegments segments)
    {
      IDependencies injections = null;

      foreach (ModuleSegments flag in Enum.GetValues(typeof(ModuleSegments))
        .Cast<ModuleSegments>()
        .Where(f => segments.HasFlag(f)))
      {
        var injection = _injectionSegments
          .Where(inj => inj.Key == flag)
          .First()
          .Value;

        if (injections == null)
        {
          // A single matching set is returned as it is stored.
          injections = injection;
        }
        else
        {
          // Sets are merged into a new one, so the stored sets stay as they were registered.
          var merged = new Dependencies();
          merged.Add(injections);
          merged.Add(injection);
          injections = merged;
        }
      }

      return injections;
    }

    private void LoadDependencyService(IUnityContainer container, IDependencies injections)
    {
      _unityContainer = container;
      _dependenciyService = new DependencyService(container);
      _dependenciyService.SetDependencies(injections);
      _dependenciyService.UpdateContainer();
    }
  }
}
