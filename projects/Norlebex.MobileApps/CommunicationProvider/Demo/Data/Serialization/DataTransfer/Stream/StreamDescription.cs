/*
 * Holds one stream's identifier, name, type, capabilities, state and hands-free profile state as
 * read from demo data, and exposes them read-only through IStreamDescription. All six elements are
 * required and must appear in Order 0 to 5. The identifier is a byte, so it ranges from 0 to 255.
 * The using alias fixes StreamType to the relay stream namespace's type.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Stream
{
    using System.Runtime.Serialization;
    using MobileApps.CommunicationProvider.Relay.Stream;
    using MobileApps.Model.Streaming;
    using StreamType = MobileApps.CommunicationProvider.Relay.Stream.StreamType;

    /// <summary>
    ///     Description of a single stream.
    /// </summary>
    [DataContract]
    public sealed class StreamDescription : Descriptions.Stream.IStreamDescription
    {
        /// <summary>
        /// Private, so instances come only from deserialization, which sets the properties
        /// directly.
        /// </summary>
        StreamDescription()
        {
        }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 0)]
        public byte Identifier { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 1)]
        public string Name { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 2)]
        public StreamType Type { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 3)]
        public StreamCapabilities Capabilities { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 4)]
        public StreamState State { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 5)]
        public HandsFreeProfileState HandsFreeProfileState { get; private set; }
    }
}
