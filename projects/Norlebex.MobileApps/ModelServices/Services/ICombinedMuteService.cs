/*
 * Settings service for the combined mute settings, adding no members.
 */
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public interface ICombinedMuteService : ISettingsService<ICombinedMuteSettings>
    {
    }
}
