using System.Collections.Generic;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories
{
    /// <summary>
    /// Describes the behavior of a factory to create or receive streamer modifiers.
    /// </summary>
    public interface IStreamerModifierFactory
    {
        /// <summary>
        /// Creates a collection of streamer modifiers with the support of a specific product info.
        /// </summary>
        /// <param name="streamerProductInfo">The streamer product info.</param>
        /// <returns>A collection of preconfigured <see cref="IStreamerModifier"/> for a streamer for a certain product info.</returns>
        IEnumerable<IStreamerModifier> CreateStreamerModifiers(IStreamerProductInfo streamerProductInfo);

        /// <summary>
        /// Gets the null streamer modifier object of a specific <see cref="IStreamerModifier"/> implementation.
        /// </summary>
        /// <typeparam name="TStreamerModifier">The specific type of the requested <see cref="IStreamerModifier"/>.</typeparam>
        /// <returns>The null instance of the requested <see cref="IStreamerModifier"/> implementation.</returns>
        TStreamerModifier GetNullStreamerModifier<TStreamerModifier>() where TStreamerModifier : class, IStreamerModifier;
    }
}
