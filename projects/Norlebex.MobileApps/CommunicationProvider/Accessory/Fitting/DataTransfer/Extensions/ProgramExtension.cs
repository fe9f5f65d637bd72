namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.DataTransfer.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures;
    using Norlebex.MobileApps.CommunicationProvider.Fitting;
    using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
    using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;

    /// <summary>
    /// Program extension
    /// </summary>
    public static class ProgramExtension
    {
        #region Methods

        /// <summary>
        /// Converts from Serialization Data to Data transfer object
        /// </summary>
        /// <returns>DTO</returns>
        public static IFittedToggleProgram GetDataTransferObject(this IProgram program, IEnumerable<Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature> globalFeatures)
        {
            var programFeatures = new List<IHiFeature>();

            // The mute feature is looked up per program and the balance feature among the global
            // features; the argument order must match the parameter order of CreateCrosFeature.
            var crosFeature = CreateCrosFeature(
                program.HiFeatures.FirstOrDefault(f => f is ICrosMuteFeature),
                globalFeatures != null ? globalFeatures.FirstOrDefault(f => f is ICrosBalanceFeature) : null); // Order of passed HiFeatures IS important. ICrosBalanceFeature must be the second in the list.
            // A program gets a CROS feature only when a global balance feature exists.
            if (crosFeature != null)
            {
                programFeatures.Add(crosFeature);
            }

            // The CROS placeholders are filtered out of the program's own features and the
            // combined CROS feature is appended last; the sequence is lazy and evaluated on each
            // enumeration.
            return new FittedToggleProgram(
                        program.ProgramType.GetDataTransferObject(),
                        program.ProgramInstanceIdentifier,
                        program.TogglePosition.GetDataTransferObject(),
                        program.TranslatedCustomName,
                        program.IsStartupProgram,
                        program.IconId.GetDataTransferObject(),
                        program.HiFeatures.GetDataTransferObject().Where(f => f != Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures.HiFeature.NullInstance).Concat(programFeatures));
        }

        /// <summary>
        /// Create cros feature. Can be null, if mute or balance features are not available.
        /// </summary>
        /// <param name="crosMuteHiFeature">
        /// The cros mute hi feature. 
        /// </param>
        /// <param name="crosBalanceHiFeature">
        /// The cros balance hi feature. 
        /// </param>
        /// <returns>
        /// The 
        /// <see cref="IHiFeature"/>. 
        /// </returns>
        private static IHiFeature CreateCrosFeature(Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature crosMuteHiFeature, Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal.IHiFeature crosBalanceHiFeature)
        {
            // Each argument may be null, since FirstOrDefault returns null when nothing matches.
            var crosMute = crosMuteHiFeature as ICrosMuteFeature;
            var crosBalance = crosBalanceHiFeature as ICrosBalanceFeature;

            // Balance is required; a mute feature without balance produces no CROS feature at all.
            if (crosBalance == null)
            {
                return null;
            }

            // If crosMute is null then CanMicBeMuted must be set to false.
            return crosMute == null
                ? new CrosFeature(
                    crosBalance.HiFeatureConstraints.GetDataTransferObject(),
                    crosBalance.MinStep,
                    crosBalance.MaxStep,
                    crosBalance.InitialStep,
                    crosBalance.StepSize,
                    false)
                : new CrosFeature(
                    crosBalance.HiFeatureConstraints.GetDataTransferObject(),
                    crosBalance.MinStep,
                    crosBalance.MaxStep,
                    crosBalance.InitialStep,
                    crosBalance.StepSize,
                    crosMute.CanMicBeMuted);
        }

        #endregion
    }
}
