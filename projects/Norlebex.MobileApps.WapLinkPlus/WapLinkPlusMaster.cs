/*
 * Owns one WapLinkPlusClient in the master role over a stream and hands out protocol objects built
 * on it. ConnectAsync starts the client and fills the set of protocol types usable with this
 * slave. IsProtocolSupported and GetProtocolAsync read that set, so before a successful
 * ConnectAsync no protocol counts as supported. Each call that talks to the client holds _wapLock,
 * and the factory gets the same lock for every protocol it creates, so their requests can be
 * serialized with the master's own. When the remote side drops, Disconnected is raised on the main
 * thread unless the master has been disposed by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols;
using Stream = System.IO.Stream;

namespace Norlebex.MobileApps.WapLinkPlus
{
    /// <summary>
    /// The master side of a WapLinkPlus connection over a stream. ConnectAsync connects to the slave and learns which
    /// protocols it serves; each protocol is created once, on the first GetProtocolAsync, and closed on Dispose.
    /// </summary>
    public sealed class WapLinkPlusMaster : IWapLinkPlusMaster
    {
        private readonly WapLinkPlusClient _wapLinkPlusClient;
        private readonly IMasterProtocolFactory _protocolFactory;

        /// <summary>
        /// Makes the <see cref="WapLinkPlusClient"/> thread-safe; shared with the protocols.
        /// </summary>
        private readonly AsyncLock _wapLock = new AsyncLock();

        private readonly AsyncLock _protocolsLock = new AsyncLock();
        /// <summary>
        /// Entries are added only under _protocolsLock in GetProtocolAsync, so two concurrent first
        /// requests for one type still produce a single instance.
        /// </summary>
        private readonly Dictionary<Type, ICloseableMasterProtocol> _protocols = new Dictionary<Type, ICloseableMasterProtocol>();
        /// <summary>
        /// ConnectAsync replaces this set as a whole instead of changing it, and it stays empty
        /// until then.
        /// </summary>
        private HashSet<Type> _supportedProtocols = new HashSet<Type>();
        /// <summary>
        /// Set by the first Dispose; after that the public methods other than Dispose throw
        /// ObjectDisposedException.
        /// </summary>
        private bool _disposed;

        internal WapLinkPlusMaster(Stream stream, IMasterProtocolFactory protocolFactory)
        {
            Guard.ArgumentNotNull(stream, "stream");
            _protocolFactory = Guard.ArgumentNotNull(protocolFactory, "protocolFactory");

            // The client is built in the master role over a StreamTransport wrapping the caller's
            // stream, and it is started only in ConnectAsync.
            _wapLinkPlusClient = new WapLinkPlusClient(
                new StreamTransport(stream),
                new Log(),
                new ExceptionFactory(),
                ClientRole.Master,
                1000,
                1000,
                1000,
                false);
            // Removed again in Dispose; the handler acts only when RemoteConnected has become
            // false.
            _wapLinkPlusClient.RemoteConnectedChanged += OnRemoteConnectedChanged;
        }

        public event EventHandler Disconnected;

        /// <summary>
        /// Holds _wapLock across the start and the link-type query, so no protocol request can slip
        /// in between them. Cancellation is checked only between the steps, and a step that is
        /// already running is not interrupted.
        /// </summary>
        public async Task ConnectAsync(CancellationToken cancellationToken)
        {
            EnsureNotDisposed();

            using (await _wapLock.LockAsync())
            {
                cancellationToken.ThrowIfCancellationRequested();
                await _wapLinkPlusClient.StartAndWrapExceptionsAsync();

                cancellationToken.ThrowIfCancellationRequested();
                // The blocking Get call runs on the thread pool through Task.Run, wrapped in
                // WrapExceptions, so the awaiting caller is not blocked.
                var response = await Task.Run(() => WapLinkPlusHelpers.WrapExceptions(
                    () => _wapLinkPlusClient.SendGetLinkTypesReq(Configuration.WapLinkPlusTimeoutMilliseconds).Get()));

                // The slave lists the protocols it runs; those it runs as slave can be opened from here.
                var offered = response.linkTypes.Elements.Where(l => l.Dir != PtclDirection.Master).Select(l => l.Type).ToList();
                // Keeps the factory's protocol types whose link type the slave offered. For
                // example, if the slave lists link A as Slave and link B as Master, only A passes
                // the filter, so only the protocol type mapped to A becomes supported.
                _supportedProtocols = new HashSet<Type>(_protocolFactory.SupportedProtocols.Where(p => offered.Contains(p.Key)).Select(p => p.Value));
            }
        }

        public bool IsProtocolSupported<TProtocol>() where TProtocol : IMasterProtocol
        {
            EnsureNotDisposed();

            return _supportedProtocols.Contains(typeof(TProtocol));
        }

        public async Task<TProtocol> GetProtocolAsync<TProtocol>() where TProtocol : IMasterProtocol
        {
            EnsureNotDisposed();

            // Throws ArgumentException for any type that IsProtocolSupported rejects, and that
            // includes every type before ConnectAsync has run.
            if (!IsProtocolSupported<TProtocol>())
            {
                throw new ArgumentException("Protocol not supported: " + typeof(TProtocol));
            }

            using (await _protocolsLock.LockAsync())
            {
                ICloseableMasterProtocol protocol;
                if (!_protocols.TryGetValue(typeof(TProtocol), out protocol))
                {
                    // Created with the shared client and _wapLock, so this protocol's traffic can
                    // be serialized with the master's requests; repeated calls then return this
                    // same stored instance.
                    protocol = await _protocolFactory.CreateAsync<TProtocol>(_wapLinkPlusClient, _wapLock);
                    _protocols.Add(typeof(TProtocol), protocol);
                }

                return (TProtocol)protocol;
            }
        }

        /// <summary>
        /// Sends a ping under _wapLock and waits on the thread pool for the reply; a failure
        /// surfaces as an exception from the awaited task.
        /// </summary>
        public async Task PingAsync()
        {
            EnsureNotDisposed();

            using (await _wapLock.LockAsync())
            {
                await Task.Run(() => WapLinkPlusHelpers.WrapExceptions(
                    () => _wapLinkPlusClient.SendPingReq(Configuration.WapLinkPlusTimeoutMilliseconds).Get()));
            }
        }

        /// <summary>
        /// A second call returns at once because the flag is set first. The protocols are disposed
        /// before the client they were created on.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            // Unsubscribing first stops new disconnect notifications from being queued while the
            // teardown runs.
            _wapLinkPlusClient.RemoteConnectedChanged -= OnRemoteConnectedChanged;

            foreach (var protocol in _protocols.Values)
            {
                protocol.Dispose();
            }

            _protocols.Clear();
            _wapLinkPlusClient.Dispose();
        }

        /// <summary>
        /// Only the change to not connected is acted on; changes to connected are ignored.
        /// </summary>
        private void OnRemoteConnectedChanged(object sender, EventArgs e)
        {
            // Raised on the reader's thread; handlers may dispose this master, which waits for that thread.
            if (!_wapLinkPlusClient.RemoteConnected)
            {
                MainThreadDispatcher.BeginInvoke(() =>
                                                 {
                                                     // The check runs when the posted action executes, so
                                                     // a master disposed between the change and the
                                                     // dispatch raises nothing.
                                                     if (!_disposed)
                                                     {
                                                         Disconnected.Notify(this, EventArgs.Empty);
                                                     }
                                                 });
            }
        }

        private void EnsureNotDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
    }
}
