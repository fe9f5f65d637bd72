namespace Norlebex.MobileApps.FittingSerialization.Serialization.RcAppBlob.ProtocolBuffers
{
    using ProtoBuf;

    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.Data.Utility;

    /// <summary>
    /// This is the top-level protobuf container for a complete RC app blob. The parameterless
    /// constructor lets protobuf-net create it.
    /// </summary>
    [ProtoContract]
    internal class ProtocolBufferSerializationWrapper
    {
        /// <summary>
        /// Initializes a new instance of the ProtocolBufferSerializationWrapper class
        /// </summary>
        public ProtocolBufferSerializationWrapper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProtocolBufferSerializationWrapper class
        /// </summary>
        /// <param name="rcAppBlob">RC app blob instrance that contains everything to be serialized</param>
        public ProtocolBufferSerializationWrapper(IRcAppBlob rcAppBlob)
        {
            // A null blob is rejected when constructing for serialization. The deserialization
            // path sets the property directly.
            this.RcAppBlob = Guard.ArgumentNotNull(rcAppBlob, "rcAppBlob");
        }

        /// <summary>
        /// Gets or sets RC app blob serialization container
        /// </summary>
        [ProtoMember(1)]
        public IRcAppBlob RcAppBlob { get; set; }
    }
}
