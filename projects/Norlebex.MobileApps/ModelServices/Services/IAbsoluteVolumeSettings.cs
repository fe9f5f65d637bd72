using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines how to control the absolute volume.
    /// </summary>
    public interface IAbsoluteVolumeSettings : IValidatableSettings
    {
        /// <summary>
        /// Property of the maximum step size.
        /// </summary>
        int MaximumStep { get; }

        /// <summary>
        /// Property of the minimum step size.
        /// </summary>
        int MinimumStep { get; }

        /// <summary>
        /// Property of the default step size.
        /// </summary>
        int DefaultStep { get; }

        /// <summary>
        /// Property that represents the volume in steps at the current program for the associated side.
        /// </summary>
        int CurrentStep { get; }

        /// <summary>
        /// Property that represents the step size in dB.
        /// </summary>
        int StepSizeInDb { get; }
    }
}
