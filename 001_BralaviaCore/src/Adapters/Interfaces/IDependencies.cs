using System;
using System.Collections.Generic;

namespace Bralavia.Core.Adapters.Interfaces
{
    /// <summary>
    /// Classes assigned to Types
    /// Module containers
    /// </summary>
    public interface IDependencies
    {
        /// <summary>
        /// Types dependency
        /// </summary>
        IDictionary<Type, Type> TypeDependencies { get; }

        /// <summary>
        /// Instances dependency
        /// </summary>
        IDictionary<Type, object> InstancesDependencies { get; }

        /// <summary>
        /// Add IDependencies
        /// </summary>
        void Add(IDependencies dependencies);
    }
}
