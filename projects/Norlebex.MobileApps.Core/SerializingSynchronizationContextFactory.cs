/*
 * Keeps a single static factory that must be set once through Initialize before Create can hand
 * out serializing synchronization contexts; calling Initialize a second time, or Create before
 * Initialize, throws InvalidOperationException.
 */
using System;
using System.Runtime.CompilerServices;

namespace Norlebex.MobileApps.Core
{
    public static class SerializingSynchronizationContextFactory
    {
        private static ISerializingSynchronizationContextFactory _factory;

        public static void Initialize(ISerializingSynchronizationContextFactory factory)
        {
            EnsureNotInitialized();
            // A null factory throws ArgumentNullException before the field is assigned, so the
            // class stays uninitialized and Initialize can be retried.
            _factory = factory.ArgumentNotNull("factory");
        }

        /// <summary>
        /// When the caller passes no name, CallerFilePath fills contextName with the calling source
        /// file's path.
        /// </summary>
        public static ISerializingSynchronizationContext Create([CallerFilePath] string contextName = "")
        {
            EnsureInitialized();
            return _factory.Create(contextName);
        }


        private static void EnsureNotInitialized()
        {
            if (_factory != null)
            {
                throw new InvalidOperationException(
                    nameof(SerializingSynchronizationContextFactory) + " has already been initialized");
            }
        }

        private static void EnsureInitialized()
        {
            if (_factory == null)
            {
                throw new InvalidOperationException(nameof(SerializingSynchronizationContextFactory) +
                                                    " has not been initialized.");
            }
        }
    }
}
