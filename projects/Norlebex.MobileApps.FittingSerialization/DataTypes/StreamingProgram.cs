/*
 * Protobuf contract pairing a streaming access type (tag 2) with a list of Hi features (tag 3),
 * and its parameterized constructor validates both.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.DataTypes
{
    [ProtoContract]
    internal sealed class StreamingProgram : IStreamingProgram
    {
        public StreamingProgram()
        {
        }

        public StreamingProgram(StreamingProgramAccessType streamingProgramAccessType, IEnumerable<IHiFeature> hiFeatures)
        {
            // Throws ArgumentOutOfRangeException for an undefined enum value and
            // ArgumentNullException for null features before any property is set.
            streamingProgramAccessType.EnumIsDefined("streamingProgramAccessType");
            hiFeatures.ArgumentNotNull("hiFeatures");

            StreamingProgramAccessType = streamingProgramAccessType;
            HiFeatures = hiFeatures;
        }

        [ProtoMember(2)]
        public StreamingProgramAccessType StreamingProgramAccessType { get; set; }

        public IEnumerable<IHiFeature> HiFeatures
        {
            // Returns an empty sequence rather than null when the list was never set, as after the
            // parameterless constructor.
            get { return HiFeaturesList ?? Enumerable.Empty<IHiFeature>(); }
            // Drops null entries and copies the rest into a new list.
            private set { HiFeaturesList = value.Where(feature => feature != null).ToList(); }
        } 

        [ProtoMember(3)]
        internal IList<IHiFeature> HiFeaturesList { get; set; }
    }
}
