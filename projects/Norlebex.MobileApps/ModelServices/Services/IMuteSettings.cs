using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Settings of the muted state of the microphone.</summary>
    public interface IMuteSettings : IValidatableSettings
    {
        /// <summary> Whether the microphone is muted.</summary>
        bool IsMicrophoneMuted { get; }
    }
}
