using System;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// The mothership which represents the connection between a WapLinkPlus master and a WapLinkPlus slave.
  /// It provides all functionality to the WapLinkPlus masters in Roger Pen.
  /// </summary>
  public interface IWapLinkPlusMaster : IDisposable
  {
    /// <summary>
    /// Event which is raised when the connection was terminated from the slave side.
    /// </summary>    
    event EventHandler Disconnected;

    /// <summary>
    /// Establishes the connection to the remote WapLinkPlus slave.
    /// </summary>
    /// <param name="cancellationToken">A cancellation token used to abort the connection process.</param>
    /// <returns>An awaitable <see cref="Task"/>.</returns>
    /// <exception cref="ObjectDisposedException">Thrown if <see cref="IWapLinkPlusMaster"/> has already been disposed.</exception>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task ConnectAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Determines whether a protocol is supported.
    /// </summary>
    /// <typeparam name="TProtocol">The type of the requested master protocol.</typeparam>
    /// <returns><c>True</c> if the given <typeparamref name="TProtocol"/> protocol is supported; otherwise, <c>false</c>.</returns>
    /// <exception cref="ObjectDisposedException">Thrown if <see cref="IWapLinkPlusMaster"/> has already been disposed.</exception>
    bool IsProtocolSupported<TProtocol>() where TProtocol : IMasterProtocol;

    /// <summary>
    /// Gets well known interface for working with remote functionality of the master side.
    /// </summary>
    /// <typeparam name="TProtocol">The type of the requested master protocol.</typeparam>
    /// <returns>The requested <typeparamref name="TProtocol"/> protocol implementation.</returns>
    /// <exception cref="ObjectDisposedException">Thrown if <see cref="IWapLinkPlusMaster"/> has already been disposed.</exception>
    /// <exception cref="ArgumentException">Thrown if <typeparamref name="TProtocol"/> is not supported.</exception>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task<TProtocol> GetProtocolAsync<TProtocol>() where TProtocol : IMasterProtocol;

    /// <summary>
    /// Pings a remote device asynchronously.
    /// </summary>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="ObjectDisposedException">Thrown if <see cref="IWapLinkPlusMaster"/> has already been disposed.</exception>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task PingAsync();
  }
}
