using System;
using System.Collections.Generic;
using Bralavia.Core.Adapters.Interfaces;
using Bralavia.Core.Helpers;

namespace Bralavia.Core.Adapters.Entities
{
    /// <summary>
    /// Classes assigned to Types
    /// Module containers
    /// </summary>
    public class Dependencies : IDependencies
    {
        /// <summary>
        /// Types dependency
        /// </summary>
        public IDictionary<Type, Type> TypeDependencies { get; set; }

        /// <summary>
        /// Instances dependency
        /// </summary>
        public IDictionary<Type, object> InstancesDependencies { get; set; }

        /// <summary>
        /// Create instance
        /// </summary>
        public Dependencies(
            IDictionary<Type, Type> typeDependencies,
            IDictionary<Type, object> instancesDependencies)
        {
            // The given dictionaries are kept by reference, so the caller's changes show up here.
            this.TypeDependencies = typeDependencies;
            this.InstancesDependencies = instancesDependencies;
        }

        /// <summary>
        /// Starts with empty, writable dictionaries so Add can merge into them.
        /// </summary>
        public Dependencies() : this(
            new Dictionary<Type, Type>(),
            new Dictionary<Type, object>())
        { }

        /// <summary>
        /// Create instance
        /// </summary>
        public Dependencies(
            IDictionary<Type, Type> typeDependencies) : this(
                typeDependencies,
                new Dictionary<Type, object>())
        { }

        /// <summary>
        /// Add IDependencies
        /// </summary>
        public void Add(IDependencies dependencies)
        {
            if (dependencies == null)
            {
                throw new ArgumentNullException("dependencies");
            }

            // For a type already registered, the existing mapping is kept and the incoming one is
            // ignored.
            dependencies.TypeDependencies.ForEach(t =>
            {
                if (!this.TypeDependencies.ContainsKey(t.Key))
                {
                    this.TypeDependencies.Add(t);
                }
            });

            // Instances follow the same rule, so a merge never stops partway on a duplicate key.
            dependencies.InstancesDependencies.ForEach(i =>
            {
                if (!this.InstancesDependencies.ContainsKey(i.Key))
                {
                    this.InstancesDependencies.Add(i);
                }
            });
        }
    }
}
