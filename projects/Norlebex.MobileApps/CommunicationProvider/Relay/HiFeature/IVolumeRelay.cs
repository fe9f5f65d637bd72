/*
 * Relay that moves the volume in a direction or sets a signed absolute value, with both methods
 * defaulting to ActionSide.Global.
 */
using System.Threading.Tasks;

using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature
{
    public interface IVolumeRelay : IRelay
    {
        Task ChangeVolumeAsync(VolumeDirection direction, ActionSide side = ActionSide.Global);


        Task SetVolumeAsync(sbyte volume, ActionSide side = ActionSide.Global);
    }
}
