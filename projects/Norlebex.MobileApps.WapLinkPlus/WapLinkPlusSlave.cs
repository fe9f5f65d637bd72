using System;
using System.IO;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// The mothership which represents the connection between a WapLinkPlus master and a WapLinkPlus slave.
  /// It provides all functionality to the WapLinkPlus slave in Roger Pen.
  /// </summary>
  public sealed class WapLinkPlusSlave : IDisposable
  {
    #region private fields

    /// <summary>
    /// The <see cref="WapLinkPlusClient"/>.
    /// </summary>
    private readonly WapLinkPlusClient _wapLinkPlusClient;

    /// <summary>
    /// This lock makes the code thread-safe.
    /// </summary>
    private readonly AsyncLock _asyncLock = new AsyncLock();

    /// <summary>
    /// The disposed state.
    /// </summary>
    private bool _disposed;

    #endregion


    #region constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="WapLinkPlusSlave"/> class.
    /// </summary>
    /// <param name="stream">The <see cref="Stream"/> which provides the connection between master and slave.</param>
    /// <exception cref="ArgumentNullException">Thrown if <paramref name="stream"/> is <c>null</c>.</exception>
    public WapLinkPlusSlave(System.IO.Stream stream)
    {
      // The guard runs first so a null stream fails here and never reaches StreamTransport.
      Guard.ArgumentNotNull(stream, "stream");

      // The slave role and the three 1000 values are fixed here; callers cannot change them per
      // instance.
      _wapLinkPlusClient = new WapLinkPlusClient(
        new StreamTransport(stream),
        new Log(),
        new ExceptionFactory(),
        ClientRole.Slave,
        1000,
        1000,
        1000,
        false);
    }

    #endregion


    #region public methods

    /// <summary>
    /// Establishes the connection to the remote WapLinkPlus master.
    /// </summary>
    /// <returns>An awaitable <see cref="Task"/>.</returns>
    /// <exception cref="ObjectDisposedException">Thrown if <see cref="WapLinkPlusSlave"/> has already been disposed.</exception>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    /// <remarks>Unfortunately it is not possible to create a cancellation mechanism for this operation.</remarks>
    public async Task ConnectAsync()
    {
      // Holding the lock serializes connecting with protocol registration, so the client is never
      // started and run concurrently from this class.
      using (await _asyncLock.LockAsync())
      {
        await _wapLinkPlusClient.StartAndWrapExceptionsAsync();
      }
    }

    #endregion

    #region Implementation of IDisposable

    /// <inheritdoc/>
    public void Dispose()
    {
      // Repeated calls dispose the client only once; the flag is not synchronized with the async
      // lock.
      if (!_disposed)
      {
        _disposed = true;

        _wapLinkPlusClient.Dispose();
      }
    }

    #endregion


    #region internal methods

    /// <summary>
    /// Registers the given <paramref name="callbacks"/> for the matching protocols exposed by a WapLinkPlus slave.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the protocol returned by <paramref name="callbacks"/>.
    /// </typeparam>
    /// <param name="callbacks">
    /// Instance which receives callbacks from the protocol stack.
    /// </param>
    /// <returns>
    /// An awaitable task with the protocol as result object.
    /// </returns>
    /// <exception cref="ObjectDisposedException">Thrown if <see cref="WapLinkPlusSlave"/> has already been disposed.</exception>
    /// <exception cref="WapLinkPlusException">Thrown if anything goes wrong.</exception>
    internal async Task<T> RegisterProtocolAsync<T>(IProtocolCtrlCallbacks callbacks) where T : IProtocolCtrl
    {
      using (await _asyncLock.LockAsync())
      {
        // The protocol is requested with a fixed first argument of 0 while the lock is held, so
        // registrations happen one at a time.
        return await _wapLinkPlusClient.RunAndWrapExceptionsAsync<T>(0, callbacks);
      }
    }

    #endregion
  }
}
