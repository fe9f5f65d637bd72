/*
 * Maps the serialization-layer HiAssignmentType onto the model enum of the same name, value by
 * value, for the four named kinds.
 */
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class HiAssignmentTypeExtension
    {
        public static HiAssignmentType GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType hiAssignmentType)
        {
            switch (hiAssignmentType)
            {
                case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Bilateral:
                    return HiAssignmentType.Bilateral;

                case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.Monaural:
                    return HiAssignmentType.Monaural;

                case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.CrosTego:
                    return HiAssignmentType.CrosTego;

                case Norlebex.MobileApps.FittingSerialization.Data.Enums.HiAssignmentType.BiCros:
                    return HiAssignmentType.BiCros;

                // Any other input value falls back to NotAssigned instead of throwing, so the
                // mapping never fails.
                default:
                    return HiAssignmentType.NotAssigned;
            }
        }
    }
}
