using System;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Describes the behavior of a <see cref="IStreamerModifierCollectionManager"/>.
    /// </summary>
    public interface IStreamerModifierCollectionManager : IDisposable
    {
        /// <summary>
        /// Gets the streamer modifier of the defined <see cref="TProgramModifier"/>. If no associated streamer modifier is found, the null object is returned.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the requested <see cref="IStreamerModifier"/>.</typeparam>
        /// <returns>The instance of the requested <see cref="IStreamerModifier"/>.</returns>
        TProgramModifier GetStreamerModifier<TProgramModifier>() where TProgramModifier : class, IStreamerModifier;
    }
}
