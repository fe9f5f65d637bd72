/*
 * Wraps a set of streamer modifiers, such as those from CreateStreamerModifiers, in a collection
 * manager for lookup by type.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers
{
    public interface IStreamerModifierCollectionManagerFactory
    {
        IStreamerModifierCollectionManager CreateModifierCollectionManager(IEnumerable<IStreamerModifier> streamerModifiers);
    }
}
