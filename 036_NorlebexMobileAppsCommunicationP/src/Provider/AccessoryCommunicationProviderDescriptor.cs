/*
 * Describes the accessory communication provider: it reports the provider type Accessory and marks
 * itself as the default. Both answers are constants, so any instance behaves identically.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisBridgeControl;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAudioStreamRecorder;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAudioStreamRecorder.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayConversationStarter;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayConversationStarter.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayAudioSource;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayAudioSource.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Provider
{
    public sealed class AccessoryCommunicationProviderDescriptor : ICommunicationProviderDescriptor
    {
        public AccessoryCommunicationProviderDescriptor()
        {
        }

        public CommunicationProviderType ProviderType
        {
            // Fixed value; it does not depend on any connection or configuration.
            get { return CommunicationProviderType.Accessory; }
        }

        public bool IsDefault
        {
            // Always true; no instance state affects it.
            get { return true; }
        }
    }
}
