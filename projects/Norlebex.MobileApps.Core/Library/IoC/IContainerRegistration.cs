using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Library.IoC
{
    /// <summary>
    /// Registration view given to modules during configuration; it omits resolution, factories and
    /// named registrations except one instance overload.
    /// </summary>
    public interface IContainerRegistration
    {
        /// <summary>
        /// Register a type as singleton.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        void RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
        /// <summary>
        /// Registers TTo once under both interfaces; the constraint makes the compiler reject a TTo
        /// that does not implement each one.
        /// </summary>
        void RegisterSingleton<TFromOne, TFromTwo, TTo>()
            where TFromOne : class
            where TFromTwo : class
            where TTo : class, TFromOne, TFromTwo;
        /// <summary>
        /// Same as the two-interface overload, extended to three interfaces.
        /// </summary>
        void RegisterSingleton<TFromOne, TFromTwo, TFromThree, TTo>()
            where TFromOne : class
            where TFromTwo : class
            where TFromThree : class
            where TTo : class, TFromOne, TFromTwo, TFromThree;
        /// <summary>
        /// Same as the two-interface overload, extended to four interfaces; no overload takes more.
        /// </summary>
        void RegisterSingleton<TFromOne, TFromTwo, TFromThree, TFromFour, TTo>()
            where TFromOne : class
            where TFromTwo : class
            where TFromThree : class
            where TFromFour : class
            where TTo : class, TFromOne, TFromTwo, TFromThree, TFromFour;

        /// <summary>
        /// Register a type as singleton.
        /// </summary>
        /// <typeparam name="TTo">The type.</typeparam>
        void RegisterSingleton<TTo>() where TTo : class;

        /// <summary>
        /// Register a type.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Registers an already built instance; with no mapping type, it is returned for TTo
        /// itself.
        /// </summary>
        void RegisterSingletonInstance<TTo>(TTo instance) where TTo : class;
        /// <summary>
        /// The only named registration on this view; what a null or repeated name does is decided
        /// by the container.
        /// </summary>
        void RegisterSingletonInstance<TTo>(string name, TTo instance) where TTo : class;

        /// <summary>
        /// Register an instance as singleton.
        /// </summary>
        /// <typeparam name="TFromOne">The first base type or interface.</typeparam>
        /// <typeparam name="TFromTwo">The second base type or interface.</typeparam>
        /// <typeparam name="TTo">The type of the instance.</typeparam>
        /// <param name="instance">The instance to return.</param>
        void RegisterSingletonInstance<TFromOne, TFromTwo, TTo>(TTo instance)
            where TFromOne : class
            where TFromTwo : class
            where TTo : class, TFromOne, TFromTwo;

        /// <summary>
        /// Register a type.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        void Register<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Register an instance as singleton.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        /// <param name="instance">The instance to return.</param>
        void RegisterSingletonInstance<TFrom, TTo>(TTo instance) where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Register a list of types.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <param name="from">The list of types to return from Resolve.</param>
        void RegisterMultiple<TFrom>(IEnumerable<Type> from) where TFrom : class;

        /// <summary>
        /// Register a list of singletons.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <param name="from">The list of singletons to return from Resolve.</param>
        void RegisterMultipleSingleton<TFrom>(IEnumerable<Type> from) where TFrom : class;
    }
}
