/*
 * Adds a stream's type and capabilities to its state description.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public interface IStreamDescriptor : IStreamStateDescriptor
    {
        StreamType Type { get; }


        StreamCapabilities Capabilities { get; }
    }
}
