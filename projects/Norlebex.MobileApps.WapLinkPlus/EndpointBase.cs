/*
 * Wraps a WAP protocol controller with a one-time open and close lifecycle. OpenAsync creates the
 * controller under the shared WAP lock, then waits until the controller reports it is running.
 * Dispose runs Shutdown, which cancels that wait and tears the controller down under the same
 * lock. A Dispose that arrives while OpenAsync is still running is finished by OpenAsync's finally
 * block, which then throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.Wap.Papi;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus
{
    public abstract class EndpointBase<TProtocolCtrl, TProtocolCtrlCallbacks> : IEndpoint<TProtocolCtrl, TProtocolCtrlCallbacks>
        where TProtocolCtrl : class, IProtocolCtrl
        where TProtocolCtrlCallbacks : class, IProtocolCtrlCallbacks
    {
        private TProtocolCtrl _protocolCtrl;
        private AsyncLock _wapLock;
        private bool _closed;
        /// <summary>
        /// Set to 1 by Interlocked.Exchange so teardown runs at most once, whether it is reached
        /// from Dispose or from OpenAsync's finally block.
        /// </summary>
        private int _tearDownStarted;
        /// <summary>
        /// Never replaced, so once it is cancelled every later wait for running ends at once;
        /// together with the re-open guard, this makes an endpoint single-use.
        /// </summary>
        private readonly CancellationTokenSource _openCts = new CancellationTokenSource();

        /// <summary>
        /// Passed to the client when the controller is created, so subclasses supply the callbacks
        /// that the controller will invoke.
        /// </summary>
        public abstract TProtocolCtrlCallbacks ProtocolCtrlCallbacks { get; }

        /// <summary>
        /// Holds the lock given to OpenAsync and is null before that call.
        /// </summary>
        protected internal AsyncLock WapLock
        {
            get { return _wapLock; }
        }

        public TProtocolCtrl ProtocolCtrl
        {
            get { return _protocolCtrl; }
            private set { _protocolCtrl = value; }
        }

        public async Task OpenAsync(WapLinkPlusClient wapClient, AsyncLock wapLock)
        {
            if (ProtocolCtrl != null)
            {
                throw new InvalidOperationException("Cannot re-open WAP Endpoint.");
            }

            if (_closed)
            {
                throw new WapLinkPlusException("Endpoint has been closed.");
            }

            Guard.ArgumentNotNull(wapClient, "wapClient");
            _wapLock = Guard.ArgumentNotNull(wapLock, "wapLock");

            try
            {
                using (await _wapLock.LockAsync())
                {
                    // Runs only while the lock is held, so creating the controller cannot
                    // interleave with a teardown or with other work that takes the same lock.
                    ProtocolCtrl = await WapLinkPlusClientExtensions.RunAndWrapExceptionsAsync<TProtocolCtrl>(wapClient, Configuration.WapLinkPlusTimeoutMilliseconds, ProtocolCtrlCallbacks);
                    Guard.Assert(ProtocolCtrl != null);
                }

                // Open completes once the link is running or Dispose cancels the token.
                await TaskGroup.Run(WaitWhileRunningAsync, _openCts.Token);
            }
                // Dispose if closed during open.
            finally
            {
                // Dispose can run before ProtocolCtrl is assigned, and its Shutdown then returns
                // early. This second Shutdown finds the controller, claims the teardown flag and
                // tears it down, and OpenAsync then fails with a disposed error.
                if (_closed)
                {
                    Shutdown();
                    throw new WapLinkPlusException("Endpoint has been disposed.");
                }
            }
        }

        private async Task WaitWhileRunningAsync(CancellationToken ct)
        {
            // The loop re-checks after each raise because a running-changed event does not by
            // itself mean the controller is now running.
            while (!ProtocolCtrl.IsRunning)
            {
                var runningChanged = EventTaskHelpers.WhenRaised<RunningChangedEventArgs>(h => ProtocolCtrl.IsRunningChanged += h, h => ProtocolCtrl.IsRunningChanged -= h, ct);
                // Checked after subscribing, so a cancellation from Shutdown ends the wait instead
                // of leaving it pending on an event that may never come.
                ct.ThrowIfCancellationRequested();
                await runningChanged;
            }
        }

        public void Dispose()
        {
            Shutdown();
        }

        private async void Shutdown()
        {
            _closed = true;

            // Cancelled before the null check so that a pending OpenAsync wait is released even
            // when there is nothing to tear down.
            _openCts.Cancel();
            
            if (ProtocolCtrl == null)
            {
                return;
            }

            if (Interlocked.Exchange(ref _tearDownStarted, 1) != 0)
            {
                return;
            }

            try
            {
                using (await _wapLock.LockAsync())
                {
                    await ProtocolCtrl.TearDownAndWrapExceptionsAsync(Configuration.WapLinkPlusTimeoutMilliseconds);
                }
            }
            catch(WapLinkPlusException e)
            {
                // Only WapLinkPlusException is caught here, and it is logged so that teardown
                // failures do not escape.
                LogService.Log(this, LogSeverity.Error, "Received exception from WAP during protocol TearDown. Ignoring. {0}", e);
            }
        }
    }
}
