/*
 * Holds dependency mappings, either from a type to another type or from a type to a ready
 * instance, and merges another such set into itself through Add.
 */
using System;
using System.Collections.Generic;

namespace Bralavia.Core.Interfaces.Dependency
{
    public interface IDependencies
    {
        IDictionary<Type, Type> TypeDependencies { get; }
        IDictionary<Type, object> InstanceDependencies { get; }
        void Add(IDependencies dependencies);
    }
}
