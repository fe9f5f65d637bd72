/*
 * Reads only the compatibility info from serialized blob data and skips all other fields.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;

namespace Norlebex.MobileApps.FittingSerialization.DataTypes
{
    /// <summary>
    /// Serialization only container for AppCompatibilityInfo from IRcAppBlob.
    /// </summary>
    [ProtoContract]
    internal sealed class RcAppBlobApplicationCompatibilityInfoOnly : IRcAppBlobApplicationCompatibilityInfoOnly
    {
        /// <summary>
        /// Tag 9 must match RcAppBlob.ApplicationCompatibilityInfo.
        /// </summary>
        [ProtoMember(9)]
        public IApplicationCompatibilityInfo ApplicationCompatibilityInfo { get; set; }
    }
}
