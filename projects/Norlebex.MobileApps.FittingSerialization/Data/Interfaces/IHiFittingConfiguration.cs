/*
 * Configuration of one device: its programs, streaming programs and global features, plus its
 * side, device type, version and label. protobuf-net serializes the interface as
 * HiFittingConfiguration through subtype field 1, and IRcAppBlob keeps one per side.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    [ProtoContract]
    [ProtoInclude(1, typeof(HiFittingConfiguration))]
    public interface IHiFittingConfiguration
    {
        IEnumerable<IProgram> Programs { get; }
        IEnumerable<IStreamingProgram> StreamingPrograms { get; }
        IEnumerable<IHiFeature> GlobalFeatures { get; }
        Side Side { get; }

        String HiType { get; }
        Version HiVersion { get; }
        PrivateLabel PrivateLabel { get; }
    }
}
