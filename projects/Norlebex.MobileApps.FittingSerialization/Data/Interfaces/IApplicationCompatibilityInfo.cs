/*
 * Holds three compatibility versions, one per named family. protobuf-net serializes the interface
 * as ApplicationCompatibilityInfo through subtype field 1.
 */
using System;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    [ProtoContract]
    [ProtoInclude(1, typeof(ApplicationCompatibilityInfo))]
    public interface IApplicationCompatibilityInfo
    {
        Version DubaiCompatibilityVersion { get; }
        Version FuzionCompatibilityVersion { get; }
        Version CooperCompatibilityVersion { get; }
    }
}
