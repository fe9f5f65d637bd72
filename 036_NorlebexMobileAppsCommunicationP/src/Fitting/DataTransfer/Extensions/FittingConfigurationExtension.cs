/*
 * Converts a serialization-layer fitting configuration into this provider's FittingConfiguration,
 * mapping the assignment type through HiAssignmentTypeExtension and the master side through
 * SideExtension.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class FittingConfigurationExtension
    {
        public static IFittingConfiguration GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IFittingConfiguration fittingConfiguration)
        {
            return new FittingConfiguration(fittingConfiguration.HiAssignmentType.GetDataTransferObject(), GetDataTransferObject(fittingConfiguration.MasterSide));
        }

        private static Side? GetDataTransferObject(Norlebex.MobileApps.FittingSerialization.Data.Enums.Side? side)
        {
            // A null side stays null; otherwise the mapped value is wrapped back into a nullable.
            return side == null ? null : (Side?)SideExtension.GetDataTransferObject(side.Value);
        }
    }
}
