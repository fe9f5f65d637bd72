/*
 * Asynchronous mutual exclusion: LockAsync yields an IDisposable once the caller owns the lock,
 * and disposing it passes ownership to the next waiter in arrival order. CustomSemaphore keeps a
 * queue whose head is the current owner. The lock is not reentrant: a second LockAsync by the
 * owner waits behind itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Core.Threading
{
    public sealed class AsyncLock
    {
        private readonly CustomSemaphore _semaphore = new CustomSemaphore();
        private readonly Task<IDisposable> _releaser;

        public AsyncLock()
        {
            // One shared releaser serves every acquisition; disposeOnlyOnce is false so it can
            // release many times, and each extra Dispose releases once more.
            _releaser = Task.FromResult<IDisposable>(new DelegateDisposable(_semaphore.Release, false));
        }

        public Task<IDisposable> LockAsync()
        {
            var wait = _semaphore.WaitAsync();
            // An immediate acquisition returns the cached completed task; otherwise a continuation
            // hands out the same releaser once this waiter's entry is completed.
            return wait.IsCompleted
                ? _releaser
                : wait.ContinueWith((_, state) => (IDisposable) state,
                    _releaser.Result, CancellationToken.None,
                    TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        private sealed class CustomSemaphore
        {
            private readonly object _lockObject = new object();
            private readonly Queue<TaskCompletionSource<bool>> _pendingTasks = new Queue<TaskCompletionSource<bool>>();

            public Task WaitAsync()
            {
                lock (_lockObject)
                {
                    var tcs = new TaskCompletionSource<bool>();
                    // An empty queue means no owner, so the new entry is completed at once; every
                    // entry, the owner's included, is enqueued.
                    if (_pendingTasks.Count == 0)
                    {
                        // first
                        tcs.SetResult(true);
                    }
                    _pendingTasks.Enqueue(tcs);
                    return tcs.Task;
                }
            }

            public void Release()
            {
                lock (_lockObject)
                {
                    Guard.Assert(_pendingTasks.Count != 0);
                    // Removes the owner's entry and completes the next one, making that waiter the
                    // owner.
                    _pendingTasks.Dequeue();
                    if (_pendingTasks.Count != 0)
                    {
                        _pendingTasks.Peek().SetResult(true);
                    }
                }
            }
        }
    }
}
