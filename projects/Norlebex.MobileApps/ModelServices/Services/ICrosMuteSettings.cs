using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Interface that defines the status of the CROS and Hi "Mute" of CROS service.
    /// </summary>
    public interface ICrosMuteSettings : IValidatableSettings
    {
        /// <summary>
        /// Property holding if the CROS mute is configurable on the port at all.
        /// </summary>
        bool IsConfigurable { get; }

        /// <summary>
        /// Property holding status of whether the CROS side is muted.
        /// </summary>
        bool IsCrosMuted { get; }

        /// <summary>
        /// Property holding status of whether the Hi side is muted.
        /// </summary>
        bool IsHiMuted { get; }
    }
}
