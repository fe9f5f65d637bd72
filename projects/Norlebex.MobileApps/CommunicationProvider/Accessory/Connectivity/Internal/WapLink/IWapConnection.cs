using System;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink
{
    /// <summary>
    /// Wraps one open link to an accessory; disposing it releases that link, and Disconnected
    /// reports loss of the link while the instance still exists.
    /// </summary>
    public interface IWapConnection : IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        bool IsConnected { get; }

        /// <summary>
        /// Gets the wap link plus master.
        /// </summary>
        /// <value>
        /// The wap link plus master.
        /// </value>
        IWapLinkPlusMaster WapLinkPlusMaster { get; }

        /// <summary>
        /// Occurs when [disconnected].
        /// </summary>
        event EventHandler Disconnected;
    }
}
