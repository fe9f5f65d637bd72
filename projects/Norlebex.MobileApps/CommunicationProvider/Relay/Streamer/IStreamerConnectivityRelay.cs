/*
 * Relay that asks whether the neckloop is plugged in and sends a beep to a side. Unlike the mute,
 * volume and toggle relays, the beep's ActionSide has no default.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Streamer
{
    public interface IStreamerConnectivityRelay : IRelay
    {
        //------------------------------------------------------------------------------------------------
        //  Methods
        //------------------------------------------------------------------------------------------------
        #region Methods

        Task<bool> IsNeckloopPluggedInAsync();
        Task SendBeepAsync(ActionSide side);
        #endregion
    }
}
