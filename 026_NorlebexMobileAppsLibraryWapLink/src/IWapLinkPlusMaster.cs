using System;
using System.Threading;
using System.Threading.Tasks;

using Norlebex.MobileApps.Library.WapLinkPlus.Protocols;

namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    /// <summary>
    /// Enumerates the possible protocol directions.
    /// </summary>
    public enum ProtocolDirection
    {
        /// <summary>
        /// No protocol direction is supported.
        /// </summary>
        None,

        /// <summary>
        /// The slave protocol can only be instantiated on the master and is not provided by the slave.
        /// </summary>
        Master = 1,

        /// <summary>
        /// The slave protocol is provided by the slave and can be instantiated there.
        /// </summary>
        Slave = 2,

        /// <summary>
        /// The slave protocol is provided by the slave and can be instantiated on the master.
        /// </summary>
        MasterSlave = Master | Slave
    }

    /// <summary>
    /// Offers the full WAP-payload capabilities. Only for internal use.
    /// Use the custom wrappers or the IWapLinkPlus rather.
    /// </summary>
    public interface IWapLinkPlusMaster : IDisposable
    {
        /// <summary>
        /// Occurs when the connection to the hearing instrument got lost.
        /// </summary>
        event EventHandler Disconnected;

        /// <summary>
        /// Establishes a connection to the other WAP device.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous connect operation.</returns>
        Task ConnectAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Determines whether the specific protocol is supported by the connected partner.
        /// </summary>
        /// <typeparam name="TProtocol">The type of the protocol.</typeparam>
        /// <returns><c>true</c> if the protocol is supported; otherwise, <c>false</c>.</returns>
        bool IsProtocolSupported<TProtocol>() where TProtocol : IMasterProtocol;

        /// <summary>
        /// Gets the specific communication protocol.
        /// </summary>
        /// <typeparam name="TProtocol">The type of the protocol.</typeparam>
        /// <returns>Returns a <see cref="Task"/> that contains the protocol on success.</returns>
        Task<TProtocol> GetProtocolAsync<TProtocol>() where TProtocol : IMasterProtocol;

        /// <summary>
        /// Sends a keep-alive message.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous ping operation.</returns>
        Task PingAsync();
    }
}
