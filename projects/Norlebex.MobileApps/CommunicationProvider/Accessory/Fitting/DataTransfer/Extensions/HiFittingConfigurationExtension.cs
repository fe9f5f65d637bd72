/*
 * Builds the read-only fitting configuration from its serialized form, converting the side,
 * programs, streaming programs, global features and private label with their own extensions.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    using System.Linq;

    using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures;
    using Norlebex.MobileApps.CommunicationProvider.Fitting;
    using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;

    /// <summary>
    /// HiFittingConfiguration extension
    /// </summary>
    public static class HiFittingConfigurationExtension
    {
        #region Methods

        /// <summary>
        /// Converts from Serialization Data to Data transfer object
        /// </summary>
        /// <returns>DTO</returns>
        public static IHiFittingConfiguration GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Interfaces.IHiFittingConfiguration hiFittingConfiguration)
        {
            // Null collections become empty sequences, so the constructor's null guards get a
            // non-null value; the converted lists are materialized with ToList, while the empty
            // fallbacks are not. Each program receives the raw global features so it can pair its
            // own CROS mute feature with the global CROS balance feature. The NullInstance
            // placeholders that the CROS features produce are removed from the global list.
            return new HiFittingConfiguration(
                SideExtension.GetDataTransferObject(hiFittingConfiguration.Side),
                hiFittingConfiguration.Programs != null ? hiFittingConfiguration.Programs.Select(program => program.GetDataTransferObject(hiFittingConfiguration.GlobalFeatures)).ToList() : Enumerable.Empty<IFittedToggleProgram>(),
                hiFittingConfiguration.StreamingPrograms != null ? hiFittingConfiguration.StreamingPrograms.Select(StreamingProgramExtension.GetDataTransferObject).ToList() : Enumerable.Empty<IFittedStreamingProgram>(),
                hiFittingConfiguration.GlobalFeatures != null ? hiFittingConfiguration.GlobalFeatures.GetDataTransferObject().Where(f => f != Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures.HiFeature.NullInstance).ToList() : Enumerable.Empty<IHiFeature>(),
                hiFittingConfiguration.HiVersion,
                hiFittingConfiguration.HiType,
                hiFittingConfiguration.PrivateLabel.GetDataTransferObject());
        }

        #endregion
    }
}
