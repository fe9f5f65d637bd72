/*
 * Top-level serialized record: which fitting software wrote it and when, the blob format version,
 * a configuration for each side, and the shared fitting configuration. protobuf-net handles the
 * interface as RcAppBlob through subtype field 1.
 */
using System;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    [ProtoContract]
    [ProtoInclude(1, typeof(RcAppBlob))]
    public interface IRcAppBlob
    {
        String FittingSoftwareName { get; }
        Version FittingSoftwareVersion { get; }
        DateTime Timestamp { get; }
        Version RcAppBlobVersion { get; }
        SideCollection<IHiFittingConfiguration> HiFittingConfigurations { get; }
        IFittingConfiguration FittingConfiguration { get; }
    }
}
