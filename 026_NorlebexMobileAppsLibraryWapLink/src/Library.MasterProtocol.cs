namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// The base class for all protocol wrappers.
    /// </summary>
    /// <typeparam name="TProtocolCtrl">The type of the protocol ctrl.</typeparam>
    /// <typeparam name="TProtoCtrlCallbacks">The type of the protocol ctrl callbacks.</typeparam>
    internal abstract class MasterProtocol<TProtocolCtrl, TProtoCtrlCallbacks> : ICloseableMasterProtocol
        where TProtocolCtrl : class, IProtocolCtrl
        where TProtoCtrlCallbacks : IProtocolCtrlCallbacks
    {
        /// <summary>
        /// The WAP lock.
        /// </summary>
        private readonly AsyncLock _wapLock;

        /// <summary>
        /// The protocol endpoint.
        /// </summary>
        private readonly IEndpoint<TProtocolCtrl, TProtoCtrlCallbacks> _endpoint;

        private readonly IProtocolExceptionProtector _protocolProtector;

        /// <summary>
        /// The connected flag.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterProtocol{TProtocolCtrl, TProtoCtrlCallbacks}"/> class.
        /// </summary>
        /// <param name="endpoint">The endpoint to connect to.</param>
        /// <param name="wapLock">The WAP lock.</param>
        /// <param name="protector">Wraps communication exceptions for protocols from third party library.</param>
        protected MasterProtocol(IEndpoint<TProtocolCtrl, TProtoCtrlCallbacks> endpoint, AsyncLock wapLock, IProtocolExceptionProtector protector)
        {
            // All three dependencies are required; the endpoint must already be open because its
            // ProtocolCtrl is used right below.
            _endpoint = Guard.ArgumentNotNull(endpoint, "endpoint");
            _wapLock = Guard.ArgumentNotNull(wapLock, "wapLock");
            _protocolProtector = Guard.ArgumentNotNull(protector, "protocolProtector");

            // Subscribes before reading the initial state so a change in between still updates
            // _connected.
            _endpoint.ProtocolCtrl.IsRunningChanged += OnIsRunningChanged;
            _connected = _endpoint.ProtocolCtrl.IsRunning;
        }

        /// <summary>
        /// Fired when the underlying WAP link is down.
        /// </summary>
        public event EventHandler Disconnected;

        /// <summary>
        /// This method to be called when the <see cref="Disconnected"/> event was raised.
        /// </summary>
        public virtual void OnDisconnectedRaised()
        {
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            LogService.Log(this, LogSeverity.Info, "Closing down {0}", GetType());

            // Disposing the endpoint tears down the protocol; the event subscription on
            // ProtocolCtrl is left in place.
            _endpoint.Dispose();
            // Marks the wrapper unusable at once, so EnsureConnected fails even before the
            // asynchronous tear down finishes.
            _connected = false;
        }

        /// <summary>
        /// Called when [is running changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RunningChangedEventArgs"/> instance containing the event data.</param>
        private void OnIsRunningChanged(object sender, RunningChangedEventArgs e)
        {
            // The change is handled on the main thread, so _connected, logging and Disconnected
            // are all updated and raised there regardless of which thread the protocol library
            // used.
            MainThreadDispatcher.BeginInvoke(() =>
            {
                Guard.Assert(sender == _endpoint.ProtocolCtrl);
                
                _connected = _endpoint.ProtocolCtrl.IsRunning;

                _connected = _endpoint.ProtocolCtrl.IsRunning;

                LogService.Log(this, LogSeverity.Info, "IsRunning changed: {0}", _connected);

                // Uses the event's own value, not the re-read property, to decide whether this
                // change was a disconnect.
                if (!e.IsRunning)
                {
                    // Raise on the UI thread; this makes it much easier to handle from Xamarin forms & WinPhone8
                    // Raise only when disconnected because the base class can only handle one Disconnected event
                    Disconnected.Notify(this, EventArgs.Empty);

                    // Called after subscribers were notified, letting derived classes react once
                    // the disconnect has been reported.
                    OnDisconnectedRaised();
                }
            });
        }

        /// <summary>
        /// Gets the protocol control.
        /// </summary>
        /// <value>The protocol control.</value>
        protected TProtocolCtrl ProtocolCtrl
        {
            get { return _endpoint.ProtocolCtrl; }
        }

        protected TProtoCtrlCallbacks ProtocolCtrlCallbacks
        {
            get { return _endpoint.ProtocolCtrlCallbacks; }
        }

        /// <summary>
        /// Gets the WAP lock.
        /// </summary>
        /// <value>The WAP lock.</value>
        protected AsyncLock WapLock
        {
            get { return _wapLock; }
        }

        /// <summary>
        /// Ensures that the protocol is connected.
        /// </summary>
        protected void EnsureConnected()
        {
            // Reflects the last state processed on the main thread, so it can lag briefly behind
            // the protocol's real state.
            if (!_connected)
            {
                throw new WapLinkPlusException("Not connected.");
            }
        }

        /// <summary>
        /// Runs the request under the shared WAP lock with communication errors wrapped by the
        /// protector.
        /// </summary>
        protected Task<T> ProtectAsync<T>(Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
        {
            return _protocolProtector.ProtectAsync(ProtocolCtrl, WapLock, f);
        }

        /// <summary>
        /// Same wrapping without taking the lock; meant for callers that already hold it or need no
        /// serialisation.
        /// </summary>
        protected Task<T> ProtectNoLockAsync<T>(Func<TProtocolCtrl, IPendingScalarRequest<T>> f)
        {
            return _protocolProtector.ProtectWithoutLockAsync(ProtocolCtrl, f);
        }
    }
}
