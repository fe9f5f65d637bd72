/*
 * Relay that reads the streamer's BatteryStatus on request and publishes the integer bounds of the
 * battery level scale. Callers can then place a reported level between BatteryLevelMinimum and
 * BatteryLevelMaximum instead of assuming fixed limits.
 */
using System.Threading.Tasks;

using Norlebex.MobileApps.Model.Streamer;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Streamer
{
    public interface IStreamerBatteryStatusRelay : IRelay
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        int BatteryLevelMinimum { get; }


        int BatteryLevelMaximum { get; }
        #endregion

        //------------------------------------------------------------------------------------------------
        //  Methods
        //------------------------------------------------------------------------------------------------
        #region Methods

        Task<BatteryStatus> GetBatteryStatusAsync();
        #endregion
    }
}
