/*
 * Protobuf-net contract that holds one IRcAppBlobVersionOnly value, built the same way as the
 * compatibility-info wrapper.
 */
namespace Norlebex.MobileApps.FittingSerialization.Serialization.RcAppBlob.ProtocolBuffers
{
    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.Data.Utility;

    [ProtoContract]
    internal class ProtocolBufferSerializationVersionOnlyWrapper
    {
        /// <summary>
        /// Initializes a new instance of the ProtocolBufferSerializationVersionOnlyWrapper class
        /// </summary>
        public ProtocolBufferSerializationVersionOnlyWrapper()
        {
        }

        /// <summary>
        /// Tag 1 matches ProtocolBufferSerializationWrapper.RcAppBlob, so both contracts put their
        /// payload under the same field number.
        /// </summary>
        [ProtoMember(1)]
        public IRcAppBlobVersionOnly RcAppBlobVersionOnly { get; set; }
    }
}
