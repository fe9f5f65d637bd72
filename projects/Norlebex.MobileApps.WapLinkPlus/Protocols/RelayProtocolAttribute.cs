using System;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols
{
    /// <summary>
    /// The relay function a protocol class serves.
    /// </summary>
    public enum RelayType
    {
        SwitchHiPrograms
    }

    /// <summary>
    /// Marks a protocol class with the relay function and the protocol version it implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RelayProtocolAttribute : Attribute
    {
        public RelayProtocolAttribute(RelayType relayType, int version)
        {
            RelayType = relayType;
            Version = version;
        }

        public RelayType RelayType { get; }

        public int Version { get; }
    }
}
