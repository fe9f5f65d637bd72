using System.Threading.Tasks;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Describes the ICrosBalanceModifier interface with internal members. 
    /// Only used within the Platform.Model dependency.
    /// </summary>
    public interface ICrosBalanceModifierInternal : ICrosBalanceModifier
    {
        /// <summary>
        /// Initial call must be done by Timing Platform / Core Platform
        /// </summary>
        /// <param name="balancePosition">number of steps about the whole range</param>
        /// <returns>a Task for async waiting</returns>
        Task ForceSetBalancePositionAsync(int balancePosition);

        /// <summary>
        /// Updates if any of the sides is muted, used for balance muting capability.
        /// </summary>
        /// <param name="isAvailable">Indicator if any of the sides is muted.</param>
        void UpdateIsAnySideMuted(bool isAvailable);

        /// <summary>
        /// Indicates whether the microphone mute capability is available.
        /// </summary>
        bool CanMicBeMuted { get; }
    }
}
