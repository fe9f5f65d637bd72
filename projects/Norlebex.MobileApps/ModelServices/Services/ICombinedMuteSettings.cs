/*
 * Per-side mute flags plus IsAnySideMuted, on top of validity from the base interface.
 */
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public interface ICombinedMuteSettings : IValidatableSettings
    {
        bool IsLeftSideMuted { get; }

        bool IsRightSideMuted { get; }

        bool IsAnySideMuted { get; }
    }
}
