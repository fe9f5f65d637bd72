/*
 * Aggregates the single streamer modifier factories. CreateStreamerModifiers asks each factory in
 * turn for its modifier for a given product. GetNullStreamerModifier finds the factory whose
 * declared modifier type equals the requested type and returns that factory's null instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories
{
    public sealed class StreamerModifierFactory : IStreamerModifierFactory
    {
        private readonly IEnumerable<ISingleStreamerModifierFactory<IStreamerModifier>> _singleStreamerModifierFactories;

        public StreamerModifierFactory(IEnumerable<ISingleStreamerModifierFactory<IStreamerModifier>> singleStreamerModifierFactories)
        {
            _singleStreamerModifierFactories = Guard.ArgumentNotNull(singleStreamerModifierFactories, "singleStreamerModifierFactories");
        }

        public IEnumerable<IStreamerModifier> CreateStreamerModifiers(IStreamerProductInfo streamerProductInfo)
        {
            // ToList runs every factory immediately and exactly once. The result holds one
            // modifier per factory, in factory order.
            return _singleStreamerModifierFactories
                .Select(factory => factory.CreateModifier(streamerProductInfo))
                .ToList();
        }

        public TStreamerModifier GetNullStreamerModifier<TStreamerModifier>() where TStreamerModifier : class, IStreamerModifier
        {
            // The comparison is exact type equality, so asking for a base interface finds no
            // factory. The first matching factory wins.
            var factory = _singleStreamerModifierFactories.FirstOrDefault(f => f.StreamerModifierType == typeof(TStreamerModifier));
            if (factory != null)
            {
                // If the factory's null instance is not a TStreamerModifier, the as-cast yields
                // null rather than throwing.
                return factory.NullStreamerModifier as TStreamerModifier;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Could not locate null streamer modifier for type: '{0}'.", typeof(TStreamerModifier)));
        }
    }
}
