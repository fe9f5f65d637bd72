/*
 * Holds the raw type and version bytes of a streamer. The constructor stores the given arrays and
 * is the only place they are set.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.Wap.Papi.Protocols;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamerInfo
{
    internal class StreamerType : IStreamerType
    {
        public StreamerType(byte[] type, byte[] version)
        {
            Type = type;
            Version = version;
        }

        public byte[] Type { get; private set; }
        public byte[] Version { get; private set; }
    }
}
