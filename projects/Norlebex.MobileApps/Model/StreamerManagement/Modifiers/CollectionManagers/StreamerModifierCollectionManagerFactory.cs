/*
 * Creates one collection manager per set of streamer modifiers. The new manager gets the streamer
 * modifier factory held here, which it uses to supply null modifiers when a lookup misses.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers
{
    public sealed class StreamerModifierCollectionManagerFactory : IStreamerModifierCollectionManagerFactory
    {
        private readonly IStreamerModifierFactory _streamerModifierFactory;

        public StreamerModifierCollectionManagerFactory(IStreamerModifierFactory streamerModifierFactory)
        {
            _streamerModifierFactory = Guard.ArgumentNotNull(streamerModifierFactory, "streamerModifierFactory");
        }

        public IStreamerModifierCollectionManager CreateModifierCollectionManager(IEnumerable<IStreamerModifier> streamerModifiers)
        {
            // A null collection fails here with the argument name, before any manager is built.
            Guard.ArgumentNotNull(streamerModifiers, "streamerModifiers");
            
            return new StreamerModifierCollectionManager(_streamerModifierFactory, streamerModifiers);
        }
    }
}
