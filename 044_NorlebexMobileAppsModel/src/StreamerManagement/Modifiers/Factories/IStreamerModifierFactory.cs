/*
 * Builds the streamer modifiers for a streamer product's info and hands out the null modifier of a
 * requested type.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories
{
    public interface IStreamerModifierFactory
    {
        IEnumerable<IStreamerModifier> CreateStreamerModifiers(IStreamerProductInfo streamerProductInfo);
        TStreamerModifier GetNullStreamerModifier<TStreamerModifier>() where TStreamerModifier : class, IStreamerModifier;
    }
}
