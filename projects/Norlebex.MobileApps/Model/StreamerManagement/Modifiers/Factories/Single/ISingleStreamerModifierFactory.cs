using System;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single
{
    /// <summary>
    /// Describes a factory for a single <see cref="IStreamerModifier"/>.
    /// </summary>
    /// <typeparam name="TStreamerModifier">The type of the streamer modifier.</typeparam>
    public interface ISingleStreamerModifierFactory<out TStreamerModifier> where TStreamerModifier : IStreamerModifier
    {
        /// <summary>
        /// Creates a single <see cref="IStreamerModifier"/>.
        /// </summary>
        /// <param name="streamerProductInfo">The product info for the streamer.</param>
        /// <returns>A instance of the requested <see cref="IStreamerModifier"/>.</returns>
        TStreamerModifier CreateModifier(IStreamerProductInfo streamerProductInfo);

        /// <summary>
        /// Gets the null streamer modifier object of a specific <see cref="IStreamerModifier"/> implementation.
        /// </summary>
        TStreamerModifier NullStreamerModifier { get; }

        /// <summary>
        /// Gets the type of streamer modifier for this factory instance.
        /// </summary>
        Type StreamerModifierType { get; }
    }
}
