/*
 * Collects dependency registrations in an IDependencies set and pushes them into a Unity
 * container. SetDependencies must be called first: until then, AddDependency and AddInstance do
 * nothing, not even their argument checks. Added entries go into the same set object the caller
 * passed, so the caller sees them. UpdateContainer registers all type mappings before any
 * instances. A key already present in either map is never added again, so the first registration
 * for a key wins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Unity;
using Bralavia.Core.Helpers;
using Bralavia.Core.Interfaces.Dependency;

namespace Bralavia.Core.Services.Dependency
{
    public class DependencyService 
    {
        private readonly IUnityContainer _container;

        protected IDependencies _dependencies;

        
        public DependencyService(IUnityContainer container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public void SetDependencies(IDependencies dependencies)
        {
            _dependencies = dependencies ?? throw new ArgumentNullException(nameof(dependencies));
        }

        /// <summary>
        /// Returns false when no set was given or both maps are null. Otherwise it returns true
        /// after registering, even if the maps are empty.
        /// </summary>
        public bool UpdateContainer()
        {
            if (_dependencies == null)
            {
                return false;
            }

            if (_dependencies.TypeDependencies == null && _dependencies.InstanceDependencies == null)
            {
                return false;
            }

            // ToList copies each map first, so the container calls work on a snapshot of the
            // entries.
            _dependencies.TypeDependencies?.ToList().ForEach(t => {AssignDependencies(t); });
                

            _dependencies.InstanceDependencies?.ToList().ForEach(t => _container.RegisterInstance(t.Key, t.Value));

            return true;
        }

        public void AddDependency(Type typeInterface,Type typeDependency)
        {
            if (_dependencies != null && _dependencies.TypeDependencies != null)
            {
                // The arguments and their assignability are checked before the lambda runs, so an
                // invalid pair throws and nothing is added.
                AddDependency(typeInterface,typeDependency, () =>
                {
                    if (!ContainsType(typeInterface))
                    {
                        _dependencies.TypeDependencies.Add(new KeyValuePair<Type, Type>(typeInterface, typeDependency));
                    }
                });
            }
        }

        public void AddDependency(Type typeDependency)
        {
            if (_dependencies != null && _dependencies.TypeDependencies != null)
            {
                if (typeDependency == null)
                { 
                    throw new ArgumentNullException(nameof(typeDependency));
                }
                if (!ContainsType(typeDependency))
                {
                    // A null value makes UpdateContainer register the type as itself.
                    _dependencies.TypeDependencies.Add(new KeyValuePair<Type, Type>(typeDependency, null));
                }
            }

        }

        public void AddInstance(Type typeInterface, object dependency)
        {
            if (_dependencies != null && _dependencies.InstanceDependencies != null)
            {
                if (typeInterface == null)
                {
                    throw new ArgumentNullException(nameof(typeInterface));
                }

                if (dependency == null)
                {
                    throw new ArgumentNullException(nameof(dependency));
                }

                // The object must be an instance of the key type; for example, a string given for
                // IDisposable throws ArgumentException.
                if (typeInterface.IsInstanceOfType(dependency))
                {
                    if (!ContainsType(typeInterface))

                    {
                        _dependencies.InstanceDependencies.Add(new KeyValuePair<Type, object>(typeInterface, dependency));
                    }

                }
                else
                {
                    throw new ArgumentException(string.Format(
                        CultureInfo.InvariantCulture,"The object '{0}' not is assignable from '{1}'",dependency.GetType().Name,typeInterface.Name));
                }
            }
        }

        /// <summary>
        /// A null implementation type is reported before a null interface type. Once both checks
        /// pass and the type is assignable, the action decides whether anything is added.
        /// </summary>
        protected static void AddDependency( Type typeInterface, Type typeDependency,Action addDependencyAction)
        {
            if (typeDependency == null)
            {
                throw new ArgumentNullException(nameof(typeDependency));
            }
            if (typeInterface == null)
            {
                throw new ArgumentNullException(nameof(typeInterface));
            }
            if (typeInterface.IsAssignableFrom(typeDependency))
            {
                addDependencyAction.Invoke();
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "The type '{0}' not is assignable from '{1}'", typeDependency.Name, typeInterface.Name));
            }
        }

        private void AssignDependencies(KeyValuePair<Type, Type> typeToAssign)
        {
            if (typeToAssign.Value != null)
            {
                _container.RegisterType(typeToAssign.Key, typeToAssign.Value);
            }
            else
            {
                // Registers the concrete type itself, with no interface mapping.
                _container.RegisterType(typeToAssign.Key);
            }
        }

        private bool ContainsType(Type type)
        {
            // Checks both maps, so these methods never let one type be both a type mapping and an
            // instance.
            return _dependencies.InstanceDependencies?.ContainsKey(type) == true ||
                   _dependencies.TypeDependencies?.ContainsKey(type) == true;
        }
    }
}
