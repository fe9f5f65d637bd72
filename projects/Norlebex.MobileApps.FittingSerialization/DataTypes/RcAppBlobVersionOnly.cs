using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.DataTypes
{
    /// <summary>
    /// Serialization only container for RcAppBlobVersion from IRcAppBlob.
    /// </summary>
    [ProtoContract]
    internal sealed class RcAppBlobVersionOnly : IRcAppBlobVersionOnly
    {
        /// <summary>
        /// Shares field number 5 with RcAppBlob, so a full blob can be read with only its version
        /// decoded.
        /// </summary>
        public RcAppBlobVersionOnly()
        {
            AssignDefaultValues();
        }

        public System.Version RcAppBlobVersion
        {
            get { return SerializableRcAppBlobVersion; }
            private set { SerializableRcAppBlobVersion = value; }
        }

        [ProtoMember(5)]
        internal SerializableVersion SerializableRcAppBlobVersion { get; set; }

        private void AssignDefaultValues()
        {
            // Base implementation has an error scenario where this can be serialized as null but cannot be set to null,
            // resulting in a null here. Needs to be provided to calling apps with a valid serialized data, or
            // else they will throw.
            RcAppBlobVersion = new System.Version(0, 0, 0, 0);
        }
    }
}
