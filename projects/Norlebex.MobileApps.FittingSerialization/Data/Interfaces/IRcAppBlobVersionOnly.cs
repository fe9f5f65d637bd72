/*
 * Reading a full blob through this contract yields only its format version, because protobuf-net
 * skips tags a contract does not declare; the concrete type is RcAppBlobVersionOnly.
 */
using System;
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    /// <summary>
    /// Used to deserialize RcAppBlobVersion only.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(RcAppBlobVersionOnly))]
    internal interface IRcAppBlobVersionOnly
    {
        Version RcAppBlobVersion { get; }
    }
}
