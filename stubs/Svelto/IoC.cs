// Stand-in for Svelto's IoC container and framework-destruction notice: binds contracts, builds objects, fills their [Inject] properties.
using System;
using System.Collections.Generic;
using System.Reflection;
using Svelto.Context;

namespace Svelto.Context
{
    public interface IWaitForFrameworkDestruction
    {
        void OnFrameworkDestroyed();
    }
}

namespace Svelto.IoC
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class InjectAttribute : Attribute
    {
    }

    public interface IInitialize
    {
        void OnDependenciesInjected();
    }

    /// <summary>
    /// Resolves [Inject] properties (any visibility, base classes included) from its bindings, then calls
    /// IInitialize.OnDependenciesInjected. Remembers every IWaitForFrameworkDestruction it builds or injects.
    /// </summary>
    public sealed class Container
    {
        readonly Dictionary<Type, Func<object>> _bindings = new Dictionary<Type, Func<object>>();
        readonly Dictionary<Type, object> _singles = new Dictionary<Type, object>();
        readonly List<IWaitForFrameworkDestruction> _waiting = new List<IWaitForFrameworkDestruction>();

        public Binder<TContract> Bind<TContract>()
        {
            return new Binder<TContract>(this);
        }

        /// <summary>A bound contract resolves to its binding; any other type is created and injected.</summary>
        public T Build<T>()
        {
            Func<object> resolve;
            if (_bindings.TryGetValue(typeof(T), out resolve))
            {
                return (T)resolve();
            }
            object instance = Activator.CreateInstance(typeof(T), true);
            InjectInto(instance);
            return (T)instance;
        }

        public T Inject<T>(T instance) where T : class
        {
            InjectInto(instance);
            return instance;
        }

        /// <summary>Calls OnFrameworkDestroyed once on every remembered object, in the order they were injected.</summary>
        public void NotifyFrameworkDestroyed()
        {
            IWaitForFrameworkDestruction[] waiting = _waiting.ToArray();
            _waiting.Clear();
            foreach (IWaitForFrameworkDestruction item in waiting)
            {
                item.OnFrameworkDestroyed();
            }
        }

        internal void Register(Type contract, Func<object> resolve)
        {
            _bindings[contract] = resolve;
        }

        internal object Single(Type implementation)
        {
            object instance;
            if (!_singles.TryGetValue(implementation, out instance))
            {
                instance = Activator.CreateInstance(implementation, true);
                // Stored before injection, so two singles that inject each other resolve.
                _singles.Add(implementation, instance);
                InjectInto(instance);
            }
            return instance;
        }

        void InjectInto(object instance)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = instance.GetType(); type != null; type = type.BaseType)
            {
                foreach (PropertyInfo property in type.GetProperties(flags))
                {
                    if (property.IsDefined(typeof(InjectAttribute), false))
                    {
                        Func<object> resolve;
                        if (!_bindings.TryGetValue(property.PropertyType, out resolve))
                        {
                            throw new InvalidOperationException("Svelto.IoC: nothing is bound to " + property.PropertyType.FullName
                                + " (needed by " + type.FullName + "." + property.Name + ")");
                        }
                        property.SetValue(instance, resolve());
                    }
                }
            }
            IWaitForFrameworkDestruction waiting = instance as IWaitForFrameworkDestruction;
            if (waiting != null && !_waiting.Contains(waiting))
            {
                _waiting.Add(waiting);
            }
            IInitialize initialize = instance as IInitialize;
            if (initialize != null)
            {
                initialize.OnDependenciesInjected();
            }
        }
    }

    public sealed class Binder<TContract>
    {
        readonly Container _container;

        internal Binder(Container container)
        {
            _container = container;
        }

        /// <summary>One TImpl, built and injected on first use, shared by every contract bound to TImpl.</summary>
        public void AsSingle<TImpl>() where TImpl : TContract
        {
            Container container = _container;
            container.Register(typeof(TContract), () => container.Single(typeof(TImpl)));
        }

        /// <summary>This exact object, used as it is (not injected by the binding).</summary>
        public void AsInstance(TContract instance)
        {
            object bound = instance;
            _container.Register(typeof(TContract), () => bound);
        }
    }
}
