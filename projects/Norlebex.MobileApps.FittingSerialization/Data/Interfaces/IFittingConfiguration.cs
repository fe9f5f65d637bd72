/*
 * Settings shared by the whole fitting: how the devices are paired and which side leads, null when
 * none does. It is serialized as FittingConfiguration through field 1.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;

namespace Norlebex.MobileApps.FittingSerialization.Data.Interfaces
{
    [ProtoContract]
    [ProtoInclude(1, typeof(FittingConfiguration))]
    public interface IFittingConfiguration
    {
        HiAssignmentType HiAssignmentType { get; }
        Side? MasterSide { get; }        
    }
}
