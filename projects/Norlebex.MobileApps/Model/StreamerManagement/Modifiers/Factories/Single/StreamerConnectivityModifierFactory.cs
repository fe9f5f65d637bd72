/*
 * Creates connectivity modifiers for a streamer product by pairing the connectivity relay with the
 * product info, with no initial reads. It also exposes a shared null modifier and the modifier's
 * interface type for callers that look up this factory's output.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers.Factories.Single
{
    public sealed class StreamerConnectivityModifierFactory :
        ISingleStreamerModifierFactory<IStreamerConnectivityModifier>
    {
        private readonly IStreamerConnectivityRelay _relay;

        public StreamerConnectivityModifierFactory(IStreamerConnectivityRelay relay)
        {
            _relay = Guard.ArgumentNotNull(relay, "relay");
        }

        public IStreamerConnectivityModifier CreateModifier(IStreamerProductInfo streamerProductInfo)
        {
            return new StreamerConnectivityModifier(_relay, streamerProductInfo);
        }

        public IStreamerConnectivityModifier NullStreamerModifier
        {
            get { return StreamerConnectivityModifier.NullInstance; }
        }

        public Type StreamerModifierType
        {
            get { return typeof (IStreamerConnectivityModifier); }
        }
    }
}
