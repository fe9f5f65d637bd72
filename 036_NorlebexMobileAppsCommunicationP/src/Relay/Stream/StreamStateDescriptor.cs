/*
 * Adapts a protocol AIS state descriptor to the model's IStreamStateDescriptor by holding it and
 * converting its fields on demand through the StreamRelayExtensions conversions.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.Model.Streaming;
using System.Globalization;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
    public sealed class StreamStateDescriptor : IStreamStateDescriptor
    {
        //////////////////////////////////////////////////////////////////////////

        private readonly IAisStateDescriptor _descriptor;

        //////////////////////////////////////////////////////////////////////////

        public StreamStateDescriptor(IAisStateDescriptor descriptor)
        {
            _descriptor = Guard.ArgumentNotNull(descriptor, "descriptor");
        }

        //////////////////////////////////////////////////////////////////////////

        public byte Identifier => _descriptor.Id;
        /// <summary>
        /// State and HandsFreeProfileState run the conversions on each read. Unmapped protocol
        /// values therefore appear as None, and changes in the wrapped descriptor show up
        /// immediately.
        /// </summary>
        public StreamState State => _descriptor.State.ToStreamState();
        public HandsFreeProfileState HandsFreeProfileState => _descriptor.HandsFreeProfileState.ToHandsFreeProfileState();

        public override string ToString()
        {
            // Invariant culture keeps the text the same under every locale; e.g. id 3, streaming,
            // with a connected profile prints "[id: 3, state: Streaming, hfp: Connected]".
            return string.Format(CultureInfo.InvariantCulture,
                "[id: {0}, state: {1}, hfp: {2}]",
                Identifier,
                State,
                HandsFreeProfileState);
        }
    }
}
