/*
 * Runs a cancellable delegate that can be started and stopped repeatedly. Both requests go through
 * UpdateTaskStateAsync under an AsyncLock, so transitions never interleave. Starting creates a
 * token source and invokes the delegate; stopping cancels it, waits for the task to end and clears
 * the state, so a later start begins a fresh run. Repeating the current state does nothing.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Norlebex.MobileApps.Core.Threading
{
    /// <summary>
    /// Background Task that can be started and stopped.
    /// </summary>
    /// <see>This class does currently not support task results or returning to a synchronization context.</see>
    public sealed class BackgroundTask
    {
        private readonly AsyncLock _asyncLock = new AsyncLock();
        private readonly Func<CancellationToken, Task> _taskDelegate;
        private CancellationTokenSource _cancellationTokenSource;
        private Task _task;
        /// <summary>
        /// The requested state; _task is non-null only while a run is active.
        /// </summary>
        private bool _started;

        public BackgroundTask(Func<CancellationToken, Task> taskDelegate)
        {
            _taskDelegate = Guard.ArgumentNotNull(taskDelegate, "taskDelegate");
        }

        public async Task StartAsync()
        {
            await UpdateTaskStateAsync(true);
        }

        public async Task StopAsync()
        {
            await UpdateTaskStateAsync(false);
        }

        private async Task UpdateTaskStateAsync(bool started)
        {
            using ( await _asyncLock.LockAsync())
            {
                // A duplicate start or stop returns here without touching the task.
                if (_started == started) return;
                _started = started;
                var hadStarted = (_task != null);
                // Cancel only when stopping a run that exists.
                var cancel = hadStarted && !_started;
                if (cancel)
                {
                    Guard.AssertNotNull(_cancellationTokenSource);
                    _cancellationTokenSource.Cancel();

                    try
                    {
                        try
                        {
                            // Waits for the delegate to observe cancellation;
                            // OperationCanceledException is swallowed, but any other failure
                            // propagates out of StopAsync after the finally block has cleared the
                            // state.
                            await _task;
                        }
                        catch (OperationCanceledException)
                        {
                            // Ignore
                        }
                    }
                    finally
                    {
                        _cancellationTokenSource.Dispose();
                        _cancellationTokenSource = null;
                        _task = null;
                    }
                }

                // After a completed stop _task is null, so a new start reaches this branch and
                // creates a fresh token source.
                if (!cancel && !hadStarted && _started)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                    _task = StartTask(_cancellationTokenSource);
                }
            }
        }

        private Task StartTask(CancellationTokenSource cts)
        {
            // The delegate runs on the calling thread up to its first incomplete await, while the
            // lock is held.
            var t = _taskDelegate(_cancellationTokenSource.Token);
            t.ContinueWith(async t2 =>
            {
                await t2;
            }, TaskContinuationOptions.OnlyOnFaulted);
            // The delegate's own task is stored, not the continuation, so StopAsync awaits the
            // delegate itself.
            return t;
        }
    }
}
