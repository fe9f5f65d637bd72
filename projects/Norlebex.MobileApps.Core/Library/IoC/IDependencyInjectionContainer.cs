using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Library.IoC
{
    /// <summary>
    /// Contract each underlying container must meet; disposable because it owns the objects it
    /// creates.
    /// </summary>
    public interface IDependencyInjectionContainer : IDisposable
    {
        /// <summary>
        /// Create a child container.
        /// The passed in container acts as the parent and the new container acts
        /// as the child.
        /// </summary>
        /// <returns>The child container.</returns>
        IDependencyInjectionContainer CreateChildContainer();

        /// <summary>
        /// Non-generic form for types known only at runtime; unlike the generic form it is not
        /// limited to reference types.
        /// </summary>
        object Resolve(Type type);

        T Resolve<T>() where T : class;

        /// <summary>
        /// Resolves one named registration among several of the same type.
        /// </summary>
        object Resolve(Type type, string name);

        T Resolve<T>(string name) where T : class;

        /// <summary>
        /// Returns every registration of T, including those made through RegisterMultiple.
        /// </summary>
        IEnumerable<T> ResolveAll<T>() where T : class;

        /// <summary>
        /// Determine if the type has a mapping to it so it gets returned from Resolve or ResolveAll.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <returns>Whether or not the type is registered in this container.</returns>
        bool IsRegistered<T>() where T : class;

        /// <summary>
        /// Register a type as singleton.
        /// </summary>
        /// <typeparam name="TTo">The type.</typeparam>
        void RegisterSingleton<TTo>() where TTo : class;

        /// <summary>
        /// Register a type as singleton.
        /// </summary>
        /// <typeparam name="TTo">The type.</typeparam>
        /// <param name="name">The name which identifies the type.</param>
        void RegisterSingleton<TTo>(string name) where TTo : class;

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
        /// Same as the two-interface overload, extended to four interfaces.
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
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        /// <param name="name">The name which identifies the type.</param>
        void RegisterSingleton<TFrom, TTo>(string name) where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Register a factory method to create a singleton object.
        /// </summary>
        /// <typeparam name="TTo">The type.</typeparam>
        /// <param name="factoryMethod">Factory method.</param>
        void RegisterSingleton<TTo>(Func<IDependencyInjectionContainer, TTo> factoryMethod) where TTo : class;

        /// <summary>
        /// Register a factory method to create a singleton object.
        /// </summary>
        /// <typeparam name="TTo">The type.</typeparam>
        /// <param name="name">The name which identifies the type.</param>
        /// <param name="factoryMethod">Factory method.</param>
        void RegisterSingleton<TTo>(string name, Func<IDependencyInjectionContainer, TTo> factoryMethod) where TTo : class;

        /// <summary>
        /// Register an instance as singleton.
        /// </summary>
        /// <typeparam name="TTo">The type to return.</typeparam>
        /// <param name="instance">The instance to return.</param>
        void RegisterSingletonInstance<TTo>(TTo instance) where TTo : class;

        /// <summary>
        /// Register an instance as singleton.
        /// </summary>
        /// <param name="type">The type to return.</param>
        /// <param name="instance">The instance to return.</param>
        void RegisterSingletonInstance(Type type, object instance);

        /// <summary>
        /// Register an instance as singleton.
        /// </summary>
        /// <typeparam name="TTo">The type to return.</typeparam>
        /// <param name="name">The name which identifies the type.</param>
        /// <param name="instance">The instance to return.</param>
        void RegisterSingletonInstance<TTo>(string name, TTo instance) where TTo : class;

        /// <summary>
        /// Register an instance as singleton.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        /// <param name="instance">The instance to return.</param>
        void RegisterSingletonInstance<TFrom, TTo>(TTo instance) where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Registers one existing instance under two interfaces, so resolving either returns the
        /// same object.
        /// </summary>
        void RegisterSingletonInstance<TFromOne, TFromTwo, TTo>(TTo instance)
            where TFromOne : class
            where TFromTwo : class
            where TTo : class, TFromOne, TFromTwo;

        /// <summary>
        /// Register a type.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Register a type.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        /// <param name="name">The name which identifies the type.</param>
        void RegisterType<TFrom, TTo>(string name) where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Registers a concrete type under itself; its lifetime is decided by the container.
        /// </summary>
        void Register<TTo>() where TTo : class;

        /// <summary>
        /// Register a type.
        /// </summary>
        /// <typeparam name="TFrom">The base type or interface.</typeparam>
        /// <typeparam name="TTo">The actual type which implements the base type or interface.</typeparam>
        void Register<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Perform setter injection on the input object.
        /// </summary>
        /// <param name="input">
        /// The input object to perform Dependency Injection on.
        /// It should either have a public constructor or simple setter on which to perform injection.
        /// </param>
        void BuildUp(object input);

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
