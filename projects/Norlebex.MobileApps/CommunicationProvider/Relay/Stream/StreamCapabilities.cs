/*
 * Stream capability values; the last two names are aliases whose values equal None and
 * IsVolumeAdjustable.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public enum StreamCapabilities
    {
        Unknown,
        None,
        IsVolumeAdjustable,
        NoStreamingCapabilities = None,
        SupportsVolumeControl = IsVolumeAdjustable
    }
}
