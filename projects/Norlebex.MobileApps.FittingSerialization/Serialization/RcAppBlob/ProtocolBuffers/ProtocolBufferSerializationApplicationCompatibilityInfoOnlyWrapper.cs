/*
 * Protobuf-net contract that holds one IRcAppBlobApplicationCompatibilityInfoOnly value. The class
 * only carries data: it has a parameterless constructor and a settable property that the
 * serializer fills.
 */
namespace Norlebex.MobileApps.FittingSerialization.Serialization.RcAppBlob.ProtocolBuffers
{
    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.Data.Utility;

    [ProtoContract]
    internal class ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper
    {
        /// <summary>
        /// Initializes a new instance of the ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper class
        /// </summary>
        public ProtocolBufferSerializationApplicationCompatibilityInfoOnlyWrapper()
        {
        }

        /// <summary>
        /// Tag 1 is the same field number the other wrappers in this namespace use for their
        /// payload.
        /// </summary>
        [ProtoMember(1)]
        public IRcAppBlobApplicationCompatibilityInfoOnly RcAppBlobApplicationCompatibilityInfoOnly { get; set; }
    }
}
