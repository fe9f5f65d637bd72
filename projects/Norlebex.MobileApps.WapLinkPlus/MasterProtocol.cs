/*
 * Serves as the base for protocol wrappers that sit on an already opened endpoint. It mirrors the
 * controller's running state into a connected flag and raises Disconnected on the main thread when
 * the controller stops. Requests go through an exception protector, either holding the shared WAP
 * lock or not. The constructor reads ProtocolCtrl, so the endpoint must be opened before a
 * subclass is built. Dispose disposes the endpoint and clears the flag.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
    internal abstract class MasterProtocol<TProtocolCtrl, TProtoCtrlCallbacks> : ICloseableMasterProtocol
        where TProtocolCtrl : class, IProtocolCtrl
        where TProtoCtrlCallbacks : IProtocolCtrlCallbacks
    {
        private readonly AsyncLock _wapLock;
        private readonly IEndpoint<TProtocolCtrl, TProtoCtrlCallbacks> _endpoint;
        private readonly IProtocolExceptionProtector _protocolProtector;
        /// <summary>
        /// Written in Dispose and on the main-thread dispatch of IsRunningChanged, and read by
        /// EnsureConnected.
        /// </summary>
        private bool _connected;

        protected MasterProtocol(IEndpoint<TProtocolCtrl, TProtoCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
        {
            _endpoint = Guard.ArgumentNotNull(endpoint, "endpoint");
            _wapLock = Guard.ArgumentNotNull(wapLock, "wapLock");
            _protocolProtector = Guard.ArgumentNotNull(protector, "protocolProtector");

            // Subscribes before reading IsRunning, so a change that lands between the two steps
            // still gets dispatched and corrects the flag.
            _endpoint.ProtocolCtrl.IsRunningChanged += OnIsRunningChanged;

            _connected = _endpoint.ProtocolCtrl.IsRunning;
        }

        public event EventHandler Disconnected;

        /// <summary>
        /// A hook for subclasses that runs on the main thread right after Disconnected subscribers
        /// have been notified.
        /// </summary>
        public virtual void OnDisconnectedRaised()
        {
        }

        public void Dispose()
        {
            LogService.Log(this, LogSeverity.Info, "Closing down {0}", this.GetType());
            ((IDisposable)_endpoint).Dispose();
            _connected = false;
        }

        private void OnIsRunningChanged(object sender, RunningChangedEventArgs e)
        {
            // Running changes may be reported on any thread, so updating the flag and notifying
            // are both marshalled to the main thread.
            MainThreadDispatcher.BeginInvoke(() =>
                                             {
                                                 Guard.Assert(sender == _endpoint.ProtocolCtrl);

                                                 // Takes the controller's current state rather than
                                                 // the event's value. If a stop and a restart queue
                                                 // up together, each dispatch sets the flag to the
                                                 // latest state, while the disconnect branch still
                                                 // follows each event's own IsRunning.
                                                 _connected = _endpoint.ProtocolCtrl.IsRunning;
                                                 LogService.Log(this, LogSeverity.Info, "IsRunning changed: {0}", _connected);

                                                 if (!e.IsRunning)
                                                 {
                                                     Disconnected.Notify(this, EventArgs.Empty);
                                                     OnDisconnectedRaised();
                                                 }
                                             });
        }

        protected TProtocolCtrl ProtocolCtrl
        {
            get { return _endpoint.ProtocolCtrl; }
        }

        protected TProtoCtrlCallbacks ProtocolCtrlCallbacks
        {
            get { return _endpoint.ProtocolCtrlCallbacks; }
        }

        protected AsyncLock WapLock
        {
            get { return _wapLock; }
        }

        /// <summary>
        /// Subclasses call this before issuing requests, so work against a stopped or disposed
        /// endpoint fails with a not-connected error.
        /// </summary>
        protected void EnsureConnected()
        {
            if (!_connected)
            {
                throw new WapLinkPlusException("Not connected.");
            }
        }

        protected Task<T> ProtectAsync<T>(Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
        {
            // Runs the request under the WAP lock that was given to the constructor.
            return _protocolProtector.ProtectAsync(ProtocolCtrl, WapLock, f);
        }

        protected Task<T> ProtectNoLockAsync<T>(Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
        {
            // Runs the request without that lock, for callers that already hold it or that do not
            // need it.
            return _protocolProtector.ProtectWithoutLockAsync(ProtocolCtrl, f);
        }
    }
}
