/*
 * Wraps a WapLinkPlus master as a disposable connection that reports whether it is connected and
 * raises Disconnected.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    using System;
    using Norlebex.MobileApps.Library.WapLinkPlus;

    public interface IWapConnection : IDisposable
    {
        event EventHandler Disconnected;

        IWapLinkPlusMaster WapLinkPlusMaster { get; }

        bool IsConnected { get; }
    }
}
