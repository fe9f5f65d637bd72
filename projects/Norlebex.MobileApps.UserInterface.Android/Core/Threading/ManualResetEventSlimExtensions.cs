/*
 * Bridges a ManualResetEventSlim to a task. An already set event returns a completed task;
 * otherwise a thread-pool wait and a token registration race to complete one TaskCompletionSource,
 * and a continuation releases both when either wins.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Core.Threading
{
    public static class ManualResetEventSlimExtensions
    {
        /// <summary>
        /// Completes when the event is set; cancelled when the token is cancelled first.
        /// </summary>
        public static Task WaitAsync(this ManualResetEventSlim resetEvent, CancellationToken cancellationToken)
        {
            if (resetEvent.IsSet)
            {
                return Task.CompletedTask;
            }

            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // One-shot wait with an infinite timeout, so timedOut is never true; the callback runs
            // on a thread-pool thread.
            var registration = ThreadPool.RegisterWaitForSingleObject(resetEvent.WaitHandle, (state, timedOut) => completion.TrySetResult(true), null, Timeout.Infinite, true);
            var cancellation = cancellationToken.Register(() => completion.TrySetCanceled(cancellationToken));
            completion.Task.ContinueWith(t =>
            {
                registration.Unregister(null);
                cancellation.Dispose();
            }, TaskScheduler.Default);
            return completion.Task;
        }
    }
}
