using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
    /// <summary>
    /// <see cref="IStreamCapabilitiesDescriptor"/> implementation.
    /// </summary>
    public sealed class StreamCapabilitiesDescriptor : IStreamCapabilitiesDescriptor
    {
        private readonly byte _identifier;
        private readonly StreamCapabilities _capabilities;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamCapabilitiesDescriptor"/> class.
        /// </summary>
        /// <param name="identifier">The stream identifier.</param>
        /// <param name="capabilities">The capabilities.</param>
        public StreamCapabilitiesDescriptor(byte identifier, StreamCapabilities capabilities)
        {
            // Any byte is accepted as an identifier, including zero; only the capabilities are
            // validated.
            _identifier = identifier;
            // Rejects StreamCapabilities values that are not defined members of the enum; whether
            // flag combinations pass depends on Guard.ArgumentIsDefined.
            _capabilities = Guard.ArgumentIsDefined(capabilities, "capabilities");
        }

        /// <inheritdoc/>
        public byte Identifier
        {
            get
            {
                return _identifier;
            }
        }

        /// <inheritdoc/>
        public StreamCapabilities Capabilities
        {
            get
            {
                return _capabilities;
            }
        }
    }
}
