namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Core.Threading;
    using Norlebex.Wap.Papi;
    using Norlebex.Wap.Papi.Protocols;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// This class is the base implementation for basically all endpoints used in the apps.
    /// All endpoints share the same logic to open and close WAP links.
    /// </summary>
    /// <typeparam name="TProtocolCtrl">The type of the protocol control.</typeparam>
    /// <typeparam name="TProtocolCtrlCallbacks">The type of the protocol control callbacks.</typeparam>
    public abstract class EndpointBase<TProtocolCtrl, TProtocolCtrlCallbacks> : IEndpoint<TProtocolCtrl, TProtocolCtrlCallbacks>
        where TProtocolCtrl : class, IProtocolCtrl
        where TProtocolCtrlCallbacks : class, IProtocolCtrlCallbacks
    {
        /// <summary>
        /// The protocol ctrl.
        /// </summary>
        private TProtocolCtrl _protocolCtrl;

        /// <summary>
        /// The WAP lock.
        /// </summary>
        private AsyncLock _wapLock;

        /// <summary>
        /// The closed.
        /// </summary>
        private bool _closed;

        /// <summary>
        /// Cancels pending Open tasks on Dispose.
        /// </summary>
        private readonly CancellationTokenSource _openCts = new CancellationTokenSource();

        /// <summary>
        /// Initializes a new instance of the <see cref="EndpointBase{TProtocolCtrl,TProtocolCtrlCallbacks}"/> class.
        /// </summary>
        protected EndpointBase()
        {
        }

        /// <summary>
        /// Gets the WAP lock.
        /// </summary>
        /// <value>
        /// The WAP lock.
        /// </value>
        protected internal AsyncLock WapLock
        {
            get
            {
                return _wapLock;
            }
        }

        /// <summary>
        /// Gets the protocol ctrl.
        /// </summary>
        /// <value>
        /// The protocol ctrl.
        /// </value>
        public TProtocolCtrl ProtocolCtrl
        {
            get
            {
                return _protocolCtrl;
            }

            private set
            {
                _protocolCtrl = value;
            }
        }

        /// <summary>
        /// Gets the protocol ctrl callbacks.
        /// </summary>
        /// <value>
        /// The protocol ctrl callbacks.
        /// </value>
        public abstract TProtocolCtrlCallbacks ProtocolCtrlCallbacks { get; }

        /// <summary>
        /// Opens the asynchronous.
        /// </summary>
        /// <param name="wapClient">The WAP client.</param>
        /// <param name="wapLock">The WAP lock.</param>
        public async Task OpenAsync(WapLinkPlusClient wapClient, AsyncLock wapLock)
        {
            // Only one open or close of protocol links may run against the shared link at a time,
            // so the whole open happens while holding the caller's lock.
            using (await wapLock.LockAsync())
            {
                // The protocol types come from the ProtocolAttribute entries on the concrete
                // class; each name is parsed into PtclTypes, so a name that matches no enum member
                // throws here before anything is opened.
                ProtocolCtrl = await wapClient.OpenAsync(
                    GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().Select(pa => (PtclTypes)Enum.Parse(typeof(PtclTypes), pa.name)),
                    ProtocolCtrlCallbacks,
                    _openCts.Token);

                // The lock is stored only after the open succeeded, so WapLock stays null if
                // opening failed or was cancelled.
                _wapLock = wapLock;
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Shutdown is async void, so Dispose returns before the tear down finishes and any
            // exception not caught inside it cannot reach the caller.
            Shutdown();
        }

        /// <summary>
        /// Shutdowns this instance.
        /// The WAP link is closed.
        /// If the close attempt fails because of a communication error the failure is ignored.
        /// </summary>
        private async void Shutdown()
        {
            // Makes repeated Dispose calls harmless: the tear down is attempted at most once.
            if (_closed)
            {
                return;
            }

            _closed = true;
            // Cancels an OpenAsync still in progress so it does not finish opening a protocol on
            // an endpoint already being disposed.
            _openCts.Cancel();

            if (ProtocolCtrl == null)
            {
                // Client disconnect may happen before protocol is open.
                // Ignore
                return;
            }

            try
            {
                // Failures are expected here when the device is unreachable; only
                // WapLinkPlusException is swallowed, any other exception escapes the async void
                // method.
                await ProtocolCtrl.TearDownAndWrapExceptionsAsync(Configuration.WapLinkPlusTimeoutMilliseconds);
            }
            catch (WapLinkPlusException ex)
            {
                // Obviously we could not contact the device during Dispose.
                // It seems this happens if the tear down is not in sync with the tear down of the NPs.
                LogService.Log(this, LogSeverity.Error, "Received exception from WAP during protocol TearDown. Ignoring. {0}", ex);
            }
        }

        /// <summary>
        /// Completes once ProtocolCtrl reports running, or throws when the token is cancelled.
        /// ProtocolCtrl must be set before calling.
        /// </summary>
        private async Task WhenIsRunningChangedAsync(CancellationToken ct)
        {
            // Subscribes before reading IsRunning so a change between the check and the wait is
            // not missed.
            var runningChanged = EventTaskHelpers.WhenRaised<RunningChangedEventArgs>(
                h => ProtocolCtrl.IsRunningChanged += h,
                h => ProtocolCtrl.IsRunningChanged -= h,
                ct);

            // The state is checked again after each raise, because a raise does not by itself mean
            // the protocol is now running.
            while (!ProtocolCtrl.IsRunning)
            {
                ct.ThrowIfCancellationRequested();
                await runningChanged;
            }
        }
    }
}
