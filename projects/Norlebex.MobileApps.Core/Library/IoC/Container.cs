/*
 * Adapts an IDependencyInjectionContainer to the narrower IContainer and IContainerRegistration
 * interfaces, so registration code and resolving code each see only their own members. Every
 * member passes its call straight to the wrapped container with the same type arguments and adds
 * no logic of its own. Child containers are wrapped again, so callers of CreateChildContainer get
 * another adapter rather than the raw container.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Library.IoC
{
    public sealed class Container : IContainerRegistration, IContainer
    {
        /// <summary>
        /// This is the only state. It is never disposed here even though its interface is
        /// IDisposable, so disposal is left to whoever created it.
        /// </summary>
        private readonly IDependencyInjectionContainer _container;

        public Container(IDependencyInjectionContainer container)
        {
            _container = Norlebex.MobileApps.Core.Guard.ArgumentNotNull(container, "container");
        }

        #region IContainer Members

        /// <inheritdoc />
        public T Resolve<T>() where T : class
        {
            // Lifetimes and the handling of unregistered types are whatever the wrapped container
            // does, because nothing is checked here.
            return _container.Resolve<T>();
        }

        /// <inheritdoc />
        public IEnumerable<T> ResolveAll<T>() where T : class
        {
            return _container.ResolveAll<T>();
        }

        /// <inheritdoc />
        public IContainer CreateChildContainer()
        {
            // The wrapped container creates the child, and that child is wrapped in a new
            // Container. The return type then exposes only resolving, although the object also
            // implements IContainerRegistration.
            return new Container(_container.CreateChildContainer());
        }

        #endregion
        #region IContainerRegistration Members

        /// <inheritdoc />
        public void RegisterSingleton<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            _container.RegisterSingleton<TFrom, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingleton<TFromOne, TFromTwo, TTo>()
            where TFromOne : class
            where TFromTwo : class
            where TTo : class, TFromOne, TFromTwo
        {
            // The overloads with two to four service types map one implementation to several
            // interfaces in a single call. Whether those interfaces share an instance is up to the
            // wrapped container.
            _container.RegisterSingleton<TFromOne, TFromTwo, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingleton<TFromOne, TFromTwo, TFromThree, TTo>()
            where TFromOne : class
            where TFromTwo : class
            where TFromThree : class
            where TTo : class, TFromOne, TFromTwo, TFromThree
        {
            _container.RegisterSingleton<TFromOne, TFromTwo, TFromThree, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingleton<TFromOne, TFromTwo, TFromThree, TFromFour, TTo>()
            where TFromOne : class
            where TFromTwo : class
            where TFromThree : class
            where TFromFour : class
            where TTo : class, TFromOne, TFromTwo, TFromThree, TFromFour
        {
            _container.RegisterSingleton<TFromOne, TFromTwo, TFromThree, TFromFour, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingleton<TTo>() where TTo : class
        {
            _container.RegisterSingleton<TTo>();
        }

        /// <inheritdoc />
        public void RegisterType<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            _container.RegisterType<TFrom, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingletonInstance<TTo>(TTo instance) where TTo : class
        {
            _container.RegisterSingletonInstance<TTo>(instance);
        }

        /// <inheritdoc />
        public void RegisterSingletonInstance<TTo>(string name, TTo instance) where TTo : class
        {
            _container.RegisterSingletonInstance(name, instance);
        }

        /// <inheritdoc />
        public void RegisterSingletonInstance<TFromOne, TFromTwo, TTo>(TTo instance)
            where TFromOne : class
            where TFromTwo : class
            where TTo : class, TFromOne, TFromTwo
        {
            _container.RegisterSingletonInstance<TFromOne, TFromTwo, TTo>(instance);
        }

        /// <inheritdoc />
        public void Register<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            // Register and RegisterType forward to differently named members of the wrapped
            // container, so they are not treated as interchangeable here.
            _container.Register<TFrom, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingletonInstance<TFrom, TTo>(TTo instance)
            where TFrom : class
            where TTo : class, TFrom
        {
            _container.RegisterSingletonInstance<TFrom, TTo>(instance);
        }

        /// <inheritdoc />
        public void RegisterMultiple<TFrom>(IEnumerable<Type> from) where TFrom : class
        {
            // The type list is passed on as given. Unlike the generic overloads, nothing here
            // makes the compiler check that each type implements TFrom.
            _container.RegisterMultiple<TFrom>(from);
        }

        /// <inheritdoc />
        public void RegisterMultipleSingleton<TFrom>(IEnumerable<Type> from) where TFrom : class
        {
            _container.RegisterMultipleSingleton<TFrom>(from);
        }
        
        #endregion
    }
}
