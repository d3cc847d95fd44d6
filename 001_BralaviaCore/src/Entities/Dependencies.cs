/*
 * Holds two registration maps, one from interface to implementation type and one from type to
 * instance, and merges other sets into them without overwriting. The constructors keep the given
 * dictionaries by reference, so Add also changes the caller's dictionaries.
 */
using System;
using System.Collections.Generic;
using Bralavia.Core.Helpers;
using Bralavia.Core.Interfaces.Dependency;

namespace Bralavia.Core.Entities
{
    public class Dependencies:IDependencies
    {
        public IDictionary<Type, Type> TypeDependencies { get; set; }
        public IDictionary<Type, object> InstanceDependencies { get; set; }

        public Dependencies(IDictionary<Type, Type> typeDependencies,
            IDictionary<Type, object> instanceDependencies)
        {
            TypeDependencies = typeDependencies;
            InstanceDependencies = instanceDependencies;
        }
        public Dependencies():this(new Dictionary<Type,Type>() ,new Dictionary <Type, object>())
        {
        }
        public Dependencies(IDictionary<Type, Type> typeDependencies) : this(typeDependencies,
            new Dictionary<Type, object>())
        {
        }

        /// <summary>
        /// Merges another set: type and instance keys already present are skipped.
        /// </summary>
        public void Add(IDependencies dependencies)
        {
            if (dependencies == null)
            {
                throw new ArgumentNullException(nameof(dependencies));
            }

            // Existing entries win: merging ILogger→A into a set that already maps ILogger→B keeps
            // B. The type and instance maps are checked separately, so the same key may end up in
            // both.
            dependencies.TypeDependencies.ForEach(t => { 
                if (!TypeDependencies.ContainsKey(t.Key))
                {
                    TypeDependencies.Add(t);
                }
            });
            dependencies.InstanceDependencies.ForEach(i=>{
                if (!InstanceDependencies.ContainsKey(i.Key))
                {
                    InstanceDependencies.Add(i);
                }
            });
        }
    }
}
