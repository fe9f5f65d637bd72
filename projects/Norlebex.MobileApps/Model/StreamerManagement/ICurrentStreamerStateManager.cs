namespace Norlebex.MobileApps.Model.StreamerManagement
{
    /// <summary>
    /// Streamer state interface that is triggered if a streamer becomes active
    /// </summary>
    public interface ICurrentStreamerStateManager
    {
        /// <summary>
        /// Updates the vts plugin according to the current streamer
        /// </summary>
        /// <param name="currentStreamer">The newly active streamer</param>
        void OnCurrentStreamerChanged(IStreamer currentStreamer);
    }
}
