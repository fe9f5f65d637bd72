using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Core.Content
{
    /// <summary>
    /// Provides an interface for waiting of <see cref="Intent"/>s by registering/unregistering for various broadcast source.
    /// </summary>
    public sealed class BroadcastIntentSource : IDisposable
    {
        #region Private Types

        /// <summary>
        /// Forwards every broadcast to the owning source, so all queueing logic stays in one class.
        /// </summary>
        private sealed class BroadcastReceiverImpl : BroadcastReceiver
        {
            private readonly BroadcastIntentSource _intentSource;

            public BroadcastReceiverImpl(BroadcastIntentSource intentSource)
            {
                _intentSource = Guard.ArgumentNotNull(intentSource, "intentSource");
            }

            public override void OnReceive(Context context, Intent intent)
            {
                _intentSource.HandleOnReceive(context, intent);
            }
        }

        #endregion

        #region Fields

        private readonly Context _context;
        private readonly IntentFilter _filter;
        private readonly bool _local;
        private readonly BroadcastReceiverImpl _broadcastReceiver;
        private readonly Queue<Intent> _queue = new Queue<Intent>();
        /// <summary>
        /// Kept set while the queue holds intents or after disposal, and reset only when the last
        /// queued intent is taken.
        /// </summary>
        private readonly ManualResetEventSlim _queueNotEmptyOrDisposed = new ManualResetEventSlim(false);

        /// <summary>
        /// Allows one pending wait at a time, because a second waiter could dequeue from the same
        /// event wake-up.
        /// </summary>
        private bool _waitingForIntent;
        private bool _disposed;

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="BroadcastIntentSource"/> class.
        /// </summary>
        /// <param name="context">The context this instance is running in.</param>
        /// <param name="filterIntentAction">The action that an intent must contain in order to be returned by WaitForIntentAsync.</param>
        /// <param name="broadcastPermission">Optional. String naming a permissions that a broadcaster must hold in order to send an
        /// Intent to you. If null, no permission is required.</param>
        /// <param name="local">Optional. Bool defining whether this instance should only wait for local broadcasts. NOTE: If true broadcastPermission will be ignored.</param>
        public BroadcastIntentSource(Context context, string filterIntentAction, string broadcastPermission = null, bool local = false)
        {
            _context = Guard.ArgumentNotNull(context, "context");
            Guard.ArgumentNotNull(filterIntentAction, "filterIntentAction");

            // The local path never passes a permission to LocalBroadcastManager, so a non-null
            // value is rejected instead of being silently dropped.
            if (local && broadcastPermission != null)
            {
                throw new ArgumentException("broadcastPermission must be null for local broadcasts.", "broadcastPermission");
            }

            _filter = new IntentFilter(filterIntentAction);
            _broadcastReceiver = new BroadcastReceiverImpl(this);
            _local = local;

            if (_local)
            {
                LocalBroadcastManager.GetInstance(_context).RegisterReceiver(_broadcastReceiver, _filter);
            }
            else
            {
                // The main-looper handler runs OnReceive on the UI thread, so the queue is only
                // filled from that thread.
                _context.RegisterReceiver(_broadcastReceiver, _filter, broadcastPermission, new Handler(Looper.MainLooper));
            }
        }

        #region IDisposable

        /// <summary>
        /// Called when resources should be disposed.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;

                if (_local)
                {
                    LocalBroadcastManager.GetInstance(_context).UnregisterReceiver(_broadcastReceiver);
                }
                else
                {
                    _context.UnregisterReceiver(_broadcastReceiver);
                }

                // Setting the event wakes a pending WaitForIntentAsync, which then throws
                // ObjectDisposedException instead of waiting forever.
                _queueNotEmptyOrDisposed.Set();
            }
        }

        #endregion

        /// <summary>
        /// Provides an interface to wait for an <see cref="Intent"/>, only returning intents of the specified action
        /// type.
        /// </summary>
        public async Task<Intent> WaitForIntentAsync(CancellationToken cancellationToken)
        {
            // Cancellation is checked before disposal, so an already-cancelled token wins over a
            // disposed instance.
            cancellationToken.ThrowIfCancellationRequested();
            EnsureNotDisposed();

            if (_waitingForIntent)
            {
                throw new InvalidOperationException("Already waiting for intent.");
            }

            Intent result;
            try
            {
                _waitingForIntent = true;

                if (_queue.Count == 0)
                {
                    await _queueNotEmptyOrDisposed.WaitAsync(cancellationToken);
                    // The wait can end because of Dispose rather than a new intent, so disposal
                    // must be checked again before dequeuing.
                    EnsureNotDisposed();
                }

                Guard.Assert(_queue.Count > 0);

                result = _queue.Dequeue();

                // The event stays set while intents remain, so the next call returns at once
                // without waiting.
                if (_queue.Count == 0)
                {
                    _queueNotEmptyOrDisposed.Reset();
                }
            }
            finally
            {
                // Reset even on cancellation or disposal, so a later call can wait again.
                _waitingForIntent = false;
            }

            return result;
        }

        #region Event Handlers
        private void HandleOnReceive(Context context, Intent intent)
        {
            if (_disposed)
            {
                return;
            }

            // Repeats the filter check in case a delivered intent does not carry the expected
            // action; such intents are dropped.
            if (!_filter.MatchAction(intent.Action))
            {
                return;
            }

            Guard.Assert(_local || context == _context);

            _queue.Enqueue(intent);
            // Intents that arrive with no waiter are kept, so broadcasts are not lost between
            // calls.
            _queueNotEmptyOrDisposed.Set();
        }
        #endregion

        #region Helpers

        private void EnsureNotDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("BroadcastIntentSource");
            }
        }

        #endregion
    }
}
