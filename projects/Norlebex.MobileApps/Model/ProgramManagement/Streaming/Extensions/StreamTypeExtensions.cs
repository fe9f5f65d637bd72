/*
 * Converts a relay-layer stream type into the model's StreamType. For A2dp, the stream name picks
 * the result. A name in the TvLink list gives TvLink, and a name in the RemoteMic list gives
 * RemoteMic. Any other name stays A2dp. Tinnitus, Gaming and BidirectionalCommunication each map
 * to one fixed model value. Any other relay value throws ArgumentException.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Streaming;
using StreamType=Norlebex.MobileApps.Model.Streaming.StreamType;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Extensions
{
    public static class StreamTypeExtensions
    {
        /// <summary>
        /// Names are matched case-insensitively using the current culture, so "utv" matches "uTv".
        /// </summary>
        private static readonly IEnumerable<string> TvLinkStreamNames = new List<string> { "TvLink", "uTv" };
        private static readonly IEnumerable<string> RemoteMicStreamNames = new List<string> { "RemoteMic", "uMic" };
        
        /// <summary>
        /// Example: A2dp with "REMOTEMIC" gives RemoteMic, and A2dp with "Music" gives A2dp.
        /// </summary>
        public static StreamType ToModelStreamType(this global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType streamType, string streamName)
        {
            switch (streamType)
            {
                case global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType.A2dp:
                    return GetA2dpStreamType(streamName);
                case global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType.Tinnitus:
                    return StreamType.Jack;
                case global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType.Gaming:
                    return StreamType.Euro;
                case global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType.BidirectionalCommunication:
                    return StreamType.HandsFreeProfile;
                default:
                    throw new System.ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unknown stream type: {0}", streamType));
            }
        }

        private static StreamType GetA2dpStreamType(string name)
        {
            // TvLink is checked first, so a name listed in both lists would resolve to TvLink. A
            // null name matches neither list.
            if (TvLinkStreamNames.Contains(name, System.StringComparer.CurrentCultureIgnoreCase))
            {
                return StreamType.TvLink;
            }
            if (RemoteMicStreamNames.Contains(name, System.StringComparer.CurrentCultureIgnoreCase))
            {
                return StreamType.RemoteMic;
            }

            return StreamType.A2dp;
        }
    }
}
