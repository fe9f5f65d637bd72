/*
 * Immutable pair of a stream identifier byte and the capabilities of that stream, read through
 * IStreamCapabilitiesDescriptor.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Core;

    public sealed class StreamCapabilitiesDescriptor : IStreamCapabilitiesDescriptor
    {
        private readonly byte _identifier;
        private readonly StreamCapabilities _capabilities;

        public StreamCapabilitiesDescriptor(byte identifier, StreamCapabilities capabilities)
        {
            this._identifier = identifier;
            // Capabilities go through Guard.ArgumentIsDefined before they are stored. The
            // identifier is stored as given, so any byte from 0 to 255 is accepted.
            this._capabilities = Guard.ArgumentIsDefined(capabilities, nameof(capabilities));
        }

        #region Implementation of IStreamCapabilitiesDescriptor

        /// <inheritdoc/>
        public byte Identifier
        {
            get { return this._identifier; }
        }

        /// <inheritdoc/>
        public StreamCapabilities Capabilities
        {
            get { return this._capabilities; }
        }

        #endregion
    }
}
