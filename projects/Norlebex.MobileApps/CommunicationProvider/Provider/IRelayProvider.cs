/*
 * Top-level grouping of relays into five sub-providers: streamer, toggle program, stream, feature
 * and CROS relays.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IRelayProvider
    {
        IStreamerRelayProvider StreamerRelayProvider { get; }


        IToggleProgramRelayProvider ToggleProgramRelayProvider { get; }


        IStreamRelayProvider StreamRelayProvider { get; }


        IHiFeatureRelayProvider HiFeatureRelayProvider { get; }


        ICrosRelayProvider CrosRelayProvider { get; }
    }
}
