/*
 * Serves the streamer modifiers of one streamer by type and disposes them together. A lookup
 * returns the first modifier of the requested type. When none is found, or once the manager is
 * disposed, it returns the factory's null modifier for that type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers
{
    public sealed class StreamerModifierCollectionManager : IStreamerModifierCollectionManager, IDisposable
    {
        private readonly IStreamerModifierFactory _streamerModifierFactory;
        private readonly IEnumerable<IStreamerModifier> _streamerModifiers;

        private Boolean _disposed;

        public StreamerModifierCollectionManager(IStreamerModifierFactory streamerModifierFactory, IEnumerable<IStreamerModifier> streamerModifiers)
        {
            _streamerModifierFactory = Guard.ArgumentNotNull(streamerModifierFactory, "streamerModifierFactory");
            _streamerModifiers = Guard.ArgumentNotNull(streamerModifiers, "streamerModifiers");
        }

        public TStreamer GetStreamerModifier<TStreamer>()
            where TStreamer : class, IStreamerModifier
        {
            // The null modifier is fetched before anything else. If no single factory is
            // registered for TStreamer, the factory throws InvalidOperationException, even when
            // the collection holds a match.
            var modifier = _streamerModifierFactory.GetNullStreamerModifier<TStreamer>();
            if (_disposed)
            {
                return modifier;
            }

            // OfType also matches subtypes, and FirstOrDefault returns the earliest match in
            // collection order.
            return _streamerModifiers.OfType<TStreamer>().FirstOrDefault() ?? modifier;
        }

        /// <summary>
        /// Each modifier is disposed before the flag is set. From then on, lookups return only null
        /// modifiers.
        /// </summary>
        public void Dispose()
        {
            foreach(var modifier in _streamerModifiers)
            {
                modifier.Dispose();
            }

            _disposed = true;
        }
    }
}
