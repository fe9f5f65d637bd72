using System;
using System.Collections.Generic;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces.HiFeatures.Internal;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;
using Norlebex.MobileApps.FittingSerialization.DataTypes;

namespace Norlebex.MobileApps.FittingSerialization.Data.Factories
{
    /// <summary>
    /// Factory methods for building Norlebex.MobileApps.FittingSerialization.DataTypes.RcAppBlob
    /// Messages.  Also includes methods to create complex message components.
    /// </summary>
    public static class RcAppBlobFactory
    {
        /// <summary>
        /// Create an instance of a fully populated Norlebex.MobileApps.FittingSerialization.DataTypes.RcAppBlob.
        /// This method does not have a side parameter for the hi's configuration data, instead
        /// it uses sided collections. It is recommended that all new development use the new
        /// factory methods to allow for easier data refactoring in the future.
        /// </summary>
        public static IRcAppBlob CreateRcAppBlob(string fittingSoftwareName, Version fittingSoftwareVersion, SideCollection<IHiFittingConfiguration> hiFittingConfigurations, IFittingConfiguration fittingConfiguration)
        {
            // The blob version is the file version of the assembly that declares
            // IFittingConfiguration, because the generic type argument is the static interface
            // type. The timestamp uses local time.
            return new RcAppBlob(fittingSoftwareName, fittingSoftwareVersion, DateTime.Now, fittingConfiguration.GetAssemblyVersion(), ApplicationCompatibilityInfo.CurrentApplicationCompatibilityInfo, hiFittingConfigurations, fittingConfiguration);
        }
        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.DataTypes.HiFittingConfiguration.
        /// </summary>
        public static IHiFittingConfiguration CreateHiFittingConfiguration(Side side, IEnumerable<IProgram> programs, IEnumerable<IStreamingProgram> streamingPrograms, IEnumerable<IHiFeature> globalFeatures, string hiType, Version hiVersion, PrivateLabel privateLabel)
        {
            return new HiFittingConfiguration(side, programs, streamingPrograms, globalFeatures, hiType, hiVersion, privateLabel);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.ZoomControlFeature.
        /// </summary>
        public static IZoomControlFeature CreateZoomControlFeature(HiFeatureConstraints hiFeatureConstraints, ZoomPosition value, IEnumerable<ZoomPosition> range)
        {
            return new DataTypes.HiFeatures.ZoomControlFeature(hiFeatureConstraints, value, range);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.OutputFeature.
        /// </summary>
        public static IOutputFeature CreateOutputFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
        {
            return new DataTypes.HiFeatures.OutputFeature(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.SmartFocusFeature.
        /// </summary>
        public static ISmartFocusFeature CreateSmartFocusFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
        {
            return new DataTypes.HiFeatures.SmartFocusFeature(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.MuteFeature.
        /// </summary>
        public static IMuteFeature CreateMuteFeature(HiFeatureConstraints hiFeatureConstraints, bool canMicBeMuted)
        {
            return new DataTypes.HiFeatures.MuteFeature(hiFeatureConstraints, canMicBeMuted);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosMuteFeature.
        /// </summary>
        public static ICrosMuteFeature CreateCrosMuteFeature(HiFeatureConstraints hiFeatureConstraints, bool canMicBeMuted)
        {
            return new DataTypes.HiFeatures.CrosMuteFeature(hiFeatureConstraints, canMicBeMuted);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.Data.DataTypes.HiFeatures.CrosBalanceFeature.
        /// </summary>
        public static ICrosBalanceFeature CreateCrosBalanceFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize = 1)
        {
            if (maxStep < minStep)
            {
                // Equal minStep and maxStep pass this check; only maxStep below minStep is
                // rejected.
                throw new InvalidOperationException("Cros balance  maxStep must be greater than the minStep.");                
            }

            return new DataTypes.HiFeatures.CrosBalanceFeature(hiFeatureConstraints, minStep, maxStep, initialStep, stepSize);
        }

        /// <summary>
        /// Create an instance of Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration.
        /// </summary>
        public static IFittingConfiguration CreateFittingConfiguration(HiAssignmentType hiAssignmentType)
        {
            // No master side is set; the other overload takes one.
            return new FittingConfiguration(hiAssignmentType, null);
        }

        /// <summary>
        /// Create an instance of Norlebex.MobileApps.FittingSerialization.Data.DataTypes.FittingConfiguration.
        /// </summary>
        public static IFittingConfiguration CreateFittingConfiguration(HiAssignmentType hiAssignmentType, Side masterSide)
        {
            return new FittingConfiguration(hiAssignmentType, masterSide);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.DataTypes.Program.
        /// </summary>
        public static IProgram CreateProgram(ProgramType programType, ProgramId togglePosition, bool isStartupProgram, ProgramIconId iconId, IEnumerable<IHiFeature> hiFeatures)
        {
            // Uses an empty custom name, not null.
            return CreateProgram(programType, togglePosition, string.Empty, isStartupProgram, iconId, hiFeatures);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.DataTypes.Program.
        /// </summary>
        public static IProgram CreateProgram(ProgramType programType, ProgramId togglePosition, string translatedCustomName,
            bool isStartupProgram, ProgramIconId iconId, IEnumerable<IHiFeature> hiFeatures)
        {
            // Programs built through this overload get instance identifier 0, so several of them
            // cannot be told apart by that identifier.
            return new Program(programType, 0, togglePosition, translatedCustomName, isStartupProgram, iconId, hiFeatures);
        }

        /// <summary>
        /// Create an instance of an Norlebex.MobileApps.FittingSerialization.DataTypes.Program.
        /// </summary>
        public static IProgram CreateProgram(ProgramType programType, uint programInstanceIdentifier, ProgramId togglePosition, string translatedCustomName,
            bool isStartupProgram, ProgramIconId iconId, IEnumerable<IHiFeature> hiFeatures)
        {
            return new Program(programType, programInstanceIdentifier, togglePosition, translatedCustomName, isStartupProgram, iconId, hiFeatures);
        }
        
        /// <summary>
        /// Create an instance of Norlebex.MobileApps.FittingSerialization.DataTypes.StreamingProgram.
        /// </summary>
        public static IStreamingProgram CreateStreamingProgram(StreamingProgramAccessType streamingProgramAccessType, IEnumerable<IHiFeature> hiFeatures)
        {
            return new StreamingProgram(streamingProgramAccessType, hiFeatures);
        }
    }
}
