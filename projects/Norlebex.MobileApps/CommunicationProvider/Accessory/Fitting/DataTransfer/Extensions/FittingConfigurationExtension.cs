/*
 * Converts a serialization-layer fitting configuration into the provider's FittingConfiguration,
 * mapping the hearing-instrument assignment type and the optional master side separately.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    public static class FittingConfigurationExtension
    {
        public static IFittingConfiguration GetDataTransferObject(this FittingSerialization.Data.Interfaces.IFittingConfiguration fittingConfiguration)
        {
            return new FittingConfiguration(fittingConfiguration.HiAssignmentType.GetDataTransferObject(), GetDataTransferObject(fittingConfiguration.MasterSide));
        }

        private static Side? GetDataTransferObject(FittingSerialization.Data.Enums.Side? side)
        {
            // A missing side stays null instead of being passed to SideExtension.
            if (!side.HasValue)
            {
                return null;
            }

            return SideExtension.GetDataTransferObject(side.Value);
        }
    }
}
