/*
 * Converts one serialized hearing-instrument feature into its data-transfer counterpart by testing
 * the input against a fixed sequence of feature interfaces and building the matching object. Each
 * branch first converts the feature constraints through the constraints extension, which keeps
 * only the binaural-sync flag. CROS balance and mute features are not converted here. They come
 * back as the shared HiFeature.NullInstance placeholder, which the configuration and program
 * conversions filter out, while the program conversion builds a combined CROS feature separately.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    using System;
    using System.Linq;

    using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures;
    using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
    using Norlebex.MobileApps.FittingSerialization.Data.Enums;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
    using IMuteFeature = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.IMuteFeature;
    using IOutputFeature = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.IOutputFeature;
    using ISmartFocusFeature = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.ISmartFocusFeature;
    using IZoomControlFeature = Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.IZoomControlFeature;

    /// <summary>
    /// HiFeature extensions
    /// </summary>
    public static class HiFeatureExtension
    {
        #region Methods

        /// <summary>
        /// Converts from Serialization Data to Data transfer object
        /// </summary>
        /// <returns>HiFeature</returns>
        public static IHiFeature GetDataTransferObject(this Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature hiFeature)
        {
            // The checks run in order and the first interface that matches wins, so an object that
            // implements several of these interfaces is converted by the earliest branch.
            var muteFeature = hiFeature as IMuteFeature;
            if (muteFeature != null)
            {
                return new MuteFeature(muteFeature.HiFeatureConstraints.GetDataTransferObject(), muteFeature.CanMicBeMuted);
            }

            var outputFeature = hiFeature as IOutputFeature;
            if (outputFeature != null)
            {
                return new OutputFeature(
                    outputFeature.HiFeatureConstraints.GetDataTransferObject(),
                    outputFeature.MinStep,
                    outputFeature.MaxStep,
                    outputFeature.InitialStep,
                    outputFeature.StepSize);
            }

            var smartFocusFeature = hiFeature as ISmartFocusFeature;
            if (smartFocusFeature != null)
            {
                return new SmartFocusFeature(
                    smartFocusFeature.HiFeatureConstraints.GetDataTransferObject(),
                    smartFocusFeature.MinStep,
                    smartFocusFeature.MaxStep,
                    smartFocusFeature.InitialStep,
                    smartFocusFeature.StepSize);
            }

            var zoomControlFeature = hiFeature as IZoomControlFeature;
            if (zoomControlFeature != null)
            {
                // The Range sequence is projected lazily with Select and is not copied, so each
                // enumeration of the resulting range reads the source again; a null Range becomes
                // an empty sequence.
                return new ZoomControlFeature(
                    zoomControlFeature.HiFeatureConstraints.GetDataTransferObject(),
                    zoomControlFeature.Value.GetDataTransferObject(),
                    zoomControlFeature.Range != null
                        ? zoomControlFeature.Range.Select(x => x.GetDataTransferObject())
                        : Enumerable.Empty<Norlebex.MobileApps.Model.Fitting.ZoomPosition>());
            }

            // Callers filter with != on the interface type, which compares references against
            // NullInstance, so returning a fresh object here would let CROS placeholders leak into
            // feature lists.
            if (hiFeature is ICrosBalanceFeature || hiFeature is ICrosMuteFeature)
            {
                return HiFeature.NullInstance; // Internal HiFeature, handled by CROS. Return special value null feature.
            }

            // A null input also ends here, because every as-cast yields null and every is-test
            // fails.
            throw new ArgumentException("Unknown type of IHiFeature");
        }

        #endregion
    }
}
