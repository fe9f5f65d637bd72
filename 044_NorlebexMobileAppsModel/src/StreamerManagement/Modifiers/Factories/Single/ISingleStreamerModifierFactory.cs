/*
 * Factory for one streamer modifier type: it names that type, builds the modifier from product
 * info, and supplies its null modifier.
 */
using System;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single
{
    /// <summary>
    /// Covariant in TStreamerModifier.
    /// </summary>
    public interface ISingleStreamerModifierFactory<out TStreamerModifier> where TStreamerModifier : IStreamerModifier
    {
        Type StreamerModifierType { get; }
        TStreamerModifier CreateModifier(IStreamerProductInfo streamerProductInfo);
        TStreamerModifier NullStreamerModifier { get; }
    }
}
