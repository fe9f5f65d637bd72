using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Describes a factory for a streamer modifier collection manager.
    /// </summary>
    public interface IStreamerModifierCollectionManagerFactory
    {
        /// <summary>
        /// Creates a streamer modifier collection manager.
        /// </summary>
        /// <param name="streamerModifiers">The collection of streamer modifiers for the collection manager.</param>
        /// <returns>The streamer modifier collection manager.</returns>
        IStreamerModifierCollectionManager CreateModifierCollectionManager(IEnumerable<IStreamerModifier> streamerModifiers);
    }
}
