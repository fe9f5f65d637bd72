/*
 * Relay that turns microphone mute on or off, using ActionSide.Global unless a specific side is
 * passed.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature
{
    public interface IMuteRelay : IRelay
    {
        Task MuteMicAsync(bool enableMute, ActionSide side = ActionSide.Global);
    }
}
