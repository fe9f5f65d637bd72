/*
 * Wraps a stream description in a StreamDescriptor with no state override, so State reports the
 * description's own state. A null description throws from the guard before the wrapper is built.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Stream;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Stream
{
    public static class StreamDescriptionExtensions
    {
        public static IStreamDescriptor ToStreamDescriptor(this IStreamDescription streamDescription)
        {
            Guard.ArgumentNotNull(streamDescription, "streamDescription");
            return new StreamDescriptor(streamDescription);
        }
    }
}
