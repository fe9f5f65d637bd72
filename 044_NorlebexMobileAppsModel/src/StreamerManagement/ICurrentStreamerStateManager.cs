/*
 * Receives notice of the new current streamer through one callback.
 */
namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public interface ICurrentStreamerStateManager
    {
        void OnCurrentStreamerChanged(IStreamer currentStreamer);
    }
}
