/*
 * Wraps a TinyIoC container behind IDependencyInjectionContainer so callers register and resolve
 * services without touching TinyIoC types. Each method forwards to the single wrapped container
 * and picks a lifetime: AsSingleton for one shared instance, AsMultiInstance for a fresh instance
 * per resolve, or a delegate that resolves another registration. Registering one class under
 * several interfaces forwards each interface to the class's own singleton registration. Factory
 * registrations receive this wrapper, not the raw TinyIoC container. Child containers come back as
 * new wrappers around TinyIoC child containers.
 */
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using TinyIoC;

namespace Norlebex.MobileApps.Library.IoC
{
    public sealed class TinyDependencyInjectionContainer : IDependencyInjectionContainer
    {
        private readonly TinyIoCContainer _container;

        public TinyDependencyInjectionContainer()
        {
            _container = new TinyIoCContainer();
        }

        /// <summary>
        /// Used only by CreateChildContainer, so every wrapper built here owns a TinyIoC child
        /// container; the null guard returns its argument, which is then stored.
        /// </summary>
        private TinyDependencyInjectionContainer(TinyIoCContainer tinyIoCContainer)
        {
            _container = Guard.ArgumentNotNull(tinyIoCContainer, "tinyIoCContainer");
        }

        /// <summary>
        /// Disposes the wrapped TinyIoC container; disposing a parent wrapper does not go through
        /// any child wrappers created from it.
        /// </summary>
        public void Dispose()
        {
            _container.Dispose();
        }

        public IDependencyInjectionContainer CreateChildContainer()
        {
            return new TinyDependencyInjectionContainer(_container.GetChildContainer());
        }

        public object Resolve(Type type)
        {
            return _container.Resolve(type);
        }

        public T Resolve<T>() where T: class
        {
            return _container.Resolve<T>();
        }

        public object Resolve(Type type, string name)
        {
            return _container.Resolve(type, name);
        }

        public T Resolve<T>(string name) where T: class
        {
            return _container.Resolve<T>(name);
        }

        public IEnumerable<T> ResolveAll<T>() where T : class
        {
            return _container.ResolveAll<T>();
        }

        /// <summary>
        /// Answers through CanResolve, so the result says whether TinyIoC can resolve T, which is
        /// not the same question as whether T was registered explicitly.
        /// </summary>
        public bool IsRegistered<T>() where T : class
        {
            return _container.CanResolve<T>();
        }

        public void RegisterSingleton<TTo>() where TTo : class
        {
            _container.Register<TTo>().AsSingleton();
        }

        public void RegisterSingleton<TTo>(string name) where TTo : class
        {
            _container.Register<TTo>(name).AsSingleton();
        }

        public void RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            _container.Register<TFrom, TTo>().AsSingleton();
        }

        /// <summary>
        /// TTo is registered once as a singleton, and each interface is mapped to a delegate that
        /// resolves TTo, so all interfaces share that one object. For example, a class implementing
        /// IA and IB yields the same instance whether IA or IB is resolved.
        /// </summary>
        public void RegisterSingleton<TFromOne, TFromTwo, TTo>() where TFromOne : class where TFromTwo : class where TTo : class, TFromOne, TFromTwo
        {
            _container.Register<TTo>()
                .AsSingleton();
            _container.Register<TFromOne>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromTwo>((c, p) => c.Resolve<TTo>());
        }
        /// <summary>
        /// Same scheme as the two-interface overload, extended to three interfaces.
        /// </summary>
        public void RegisterSingleton<TFromOne, TFromTwo, TFromThree, TTo>() where TFromOne : class where TFromTwo : class where TFromThree : class where TTo : class, TFromOne, TFromTwo, TFromThree
        {
            _container.Register<TTo>()
                .AsSingleton();
            _container.Register<TFromOne>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromTwo>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromThree>((c, p) => c.Resolve<TTo>());
        }
        /// <summary>
        /// Same scheme, extended to four interfaces.
        /// </summary>
        public void RegisterSingleton<TFromOne, TFromTwo, TFromThree, TFromFour, TTo>() where TFromOne : class where TFromTwo : class where TFromThree : class where TFromFour : class where TTo : class, TFromOne, TFromTwo, TFromThree, TFromFour
        {
            _container.Register<TTo>()
                .AsSingleton();
            _container.Register<TFromOne>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromTwo>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromThree>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromFour>((c, p) => c.Resolve<TTo>());
        }

        public void RegisterSingleton<TFrom, TTo>(string name) where TFrom : class where TTo : class, TFrom
        {
            _container.Register<TFrom, TTo>(name).AsSingleton();
        }

        /// <summary>
        /// The factory is wrapped so it receives this IDependencyInjectionContainer rather than
        /// TinyIoC's container, and it is registered without a lifetime call.
        /// </summary>
        public void RegisterSingleton<TTo>(Func<IDependencyInjectionContainer, TTo> factoryMethod) where TTo : class
        {
            _container.Register<TTo>(new InjectionFactory<TTo>(this, factoryMethod).WrapperFunc);
        }

        /// <summary>
        /// Adapts a factory that takes the wrapper into the delegate shape TinyIoC expects for
        /// factory registrations.
        /// </summary>
        internal class InjectionFactory<TTo> where TTo : class
        {
            private readonly IDependencyInjectionContainer _di;
            private readonly Func<IDependencyInjectionContainer, TTo> _factoryFunc;

            public InjectionFactory(IDependencyInjectionContainer di, Func<IDependencyInjectionContainer, TTo> factoryFunc)
            {
                // Only the factory is null-checked; the container reference is stored as given.
                Guard.ArgumentNotNull(factoryFunc, "factoryFunc");
                _di = di;
                _factoryFunc = factoryFunc;
            }

            /// <summary>
            /// Both TinyIoC arguments are ignored, so named parameter overloads passed at resolve
            /// time never reach the factory.
            /// </summary>
            public TTo WrapperFunc(TinyIoCContainer container, NamedParameterOverloads overloads)
            {
                return _factoryFunc(_di);
            }
        }

        public void RegisterSingleton<TTo>(string name, Func<IDependencyInjectionContainer, TTo> factoryMethod) where TTo : class
        {
            _container.Register<TTo>(new InjectionFactory<TTo>(this, factoryMethod).WrapperFunc, name);
        }

        /// <summary>
        /// Registers an existing object, so each resolve of TTo yields the instance passed in here.
        /// </summary>
        public void RegisterSingletonInstance<TTo>(TTo instance) where TTo : class
        {
            _container.Register(instance);
        }

        public void RegisterSingletonInstance(Type type, object instance)
        {
            _container.Register(type, instance);
        }

        public void RegisterSingletonInstance<TTo>(string name, TTo instance) where TTo : class
        {
            _container.Register(instance, name);
        }

        public void RegisterSingletonInstance<TFrom, TTo>(TTo instance) where TFrom : class where TTo : class, TFrom
        {
            _container.Register<TFrom, TTo>(instance);
        }

        /// <summary>
        /// The instance is registered under its own type and each interface resolves TTo, so both
        /// interfaces return this same object.
        /// </summary>
        public void RegisterSingletonInstance<TFromOne, TFromTwo, TTo>(TTo instance) where TFromOne : class where TFromTwo : class where TTo : class, TFromOne, TFromTwo
        {
            _container.Register(instance);
            _container.Register<TFromOne>((c, p) => c.Resolve<TTo>());
            _container.Register<TFromTwo>((c, p) => c.Resolve<TTo>());
        }

        /// <summary>
        /// TFrom is bound to a factory that resolves TTo on each call, so the instance returned
        /// depends on how TTo itself is registered.
        /// </summary>
        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            RegisterSingleton<TFrom>(c => c.Resolve<TTo>());
        }

        public void RegisterType<TFrom, TTo>(string name) where TFrom : class where TTo : class, TFrom
        {
            RegisterSingleton<TFrom>(name, c => c.Resolve<TTo>());
        }

        /// <summary>
        /// AsMultiInstance makes TinyIoC build a new TTo on each resolve.
        /// </summary>
        public void Register<TTo>() where TTo : class
        {
            _container.Register<TTo>().AsMultiInstance();
        }

        public void Register<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            _container.Register<TFrom, TTo>().AsMultiInstance();
        }

        public void BuildUp(object input)
        {
            _container.BuildUp(input);
        }

        /// <summary>
        /// Registers each listed type under TFrom for ResolveAll, and builds new instances on each
        /// resolve.
        /// </summary>
        public void RegisterMultiple<TFrom>(IEnumerable<Type> from) where TFrom : class
        {
            _container.RegisterMultiple<TFrom>(@from).AsMultiInstance();
        }

        /// <summary>
        /// Same as RegisterMultiple, except each listed type is kept as a single shared instance.
        /// </summary>
        public void RegisterMultipleSingleton<TFrom>(IEnumerable<Type> from) where TFrom : class
        {
            _container.RegisterMultiple<TFrom>(@from).AsSingleton();
        }
    }
}
