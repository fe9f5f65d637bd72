/*
 * Describes one program: its type, instance number, toggle slot, display name, startup flag, icon
 * and list of features. protobuf-net writes it as Program through subtype field 1, and
 * IHiFittingConfiguration lists these for each device.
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
    [ProtoInclude(1, typeof(Program))]
    public interface IProgram
    {                
        ProgramType ProgramType { get; }
        uint ProgramInstanceIdentifier { get; }
        ProgramId TogglePosition { get; }
        String TranslatedCustomName { get; }
        Boolean IsStartupProgram { get; }
        ProgramIconId IconId { get; }
        IEnumerable<IHiFeature> HiFeatures { get; }
    }
}
