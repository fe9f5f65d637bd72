/*
 * A protobuf-serialized pair of an HiAssignmentType and an optional master Side. The parameterless
 * constructor, which protobuf-net can use, starts from Unknown and no side.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.Data.DataTypes
{
    [ProtoContract]
    internal sealed class FittingConfiguration : IFittingConfiguration
    {
        public FittingConfiguration()
        {
            AssignDefaultValues();
        }

        /// <summary>
        /// Only the assignment type goes through Guard.EnumIsDefined. A null masterSide is stored
        /// as it is.
        /// </summary>
        public FittingConfiguration(HiAssignmentType hiAssignmentType,
                                    Side? masterSide)
        {
            HiAssignmentType = Guard.EnumIsDefined(hiAssignmentType, "HiAssignmentType");
            MasterSide = masterSide;
        }

        [ProtoMember(2)]
        public HiAssignmentType HiAssignmentType { get; set; }

        /// <summary>
        /// The property is nullable so that it can hold no side at all. AssignDefaultValues sets
        /// null as the default.
        /// </summary>
        [ProtoMember(3)]
        public Side? MasterSide { get; set; }

        private void AssignDefaultValues()
        {
            HiAssignmentType = HiAssignmentType.Unknown;
            MasterSide = null;
        }
    }
}
