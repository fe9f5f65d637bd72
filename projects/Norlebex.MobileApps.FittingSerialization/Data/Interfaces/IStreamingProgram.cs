using System.Collections.Generic;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    /// <summary>
    /// A streaming program is identified by how it is accessed, not by a toggle position.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(StreamingProgram))]
    public interface IStreamingProgram
    {
        StreamingProgramAccessType StreamingProgramAccessType { get; }
        /// <summary>
        /// Features that apply while this streaming program is active.
        /// </summary>
        IEnumerable<IHiFeature> HiFeatures { get; }
    }
}
