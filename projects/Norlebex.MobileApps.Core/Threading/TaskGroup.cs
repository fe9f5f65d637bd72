/*
 * Runs an asynchronous delegate under one linked cancellation token that fires when any supplied
 * token cancels or an optional delay elapses. Each overload checks its arguments and the caller's
 * token, then forwards to another overload, ending at the one taking a token array, which builds
 * the linked source. Delay overloads convert a TimeSpan to whole milliseconds, and overloads
 * without a delay pass -1, meaning no timeout. Generic overloads wrap the delegate in a lambda
 * that stores its result in a captured local, then return that local once the non-generic run
 * completes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Core.Threading
{
    public static class TaskGroup
    {
        [DebuggerStepThrough]
        public static async Task Run(int millisecondsDelay, Func<CancellationToken, Task> function, CancellationToken token, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            // The array holds both tokens and includes cancellationToken, which the array overload
            // requires or it throws ArgumentException.
            await TaskGroup.Run(millisecondsDelay, function, new [] { token, cancellationToken }, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task Run(TimeSpan delay, Func<CancellationToken, Task> function, CancellationToken token, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            // The cast truncates the fraction, so 1500.9 ms becomes 1500; Timeout.InfiniteTimeSpan
            // gives -1, which the array overload treats as no timeout.
            await TaskGroup.Run((int)delay.TotalMilliseconds, function, token, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task Run(int millisecondsDelay, Func<CancellationToken, Task> function, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            await TaskGroup.Run(millisecondsDelay, function, new [] { cancellationToken }, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task Run(TimeSpan delay, Func<CancellationToken, Task> function, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            await TaskGroup.Run((int)delay.TotalMilliseconds, function, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task Run(Func<CancellationToken, Task> function, CancellationToken token, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            // Passing -1 tells the array overload to skip CancelAfter, so only the two tokens can
            // cancel the run.
            await TaskGroup.Run(-1, function, token, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task Run(Func<CancellationToken, Task> function, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            await TaskGroup.Run(-1, function, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task<T> Run<T>(int millisecondsDelay, Func<CancellationToken, Task<T>> function, CancellationToken token, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            // result stays default(T) unless the wrapped delegate completes; if it throws or is
            // cancelled, the exception leaves through the await below before the return is
            // reached.
            T result = default(T);

            // The lambda adapts the Task<T> delegate to the non-generic signature by writing its
            // value into the captured local.
            await TaskGroup.Run(millisecondsDelay, async ct => { result = await function(ct); }, token, cancellationToken);

            return result;
        }

        [DebuggerStepThrough]
        public static async Task<T> Run<T>(TimeSpan delay, Func<CancellationToken, Task<T>> function, CancellationToken token, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            return await TaskGroup.Run((int)delay.TotalMilliseconds, function, token, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task<T> Run<T>(int millisecondsDelay, Func<CancellationToken, Task<T>> function, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            T result = default(T);

            await TaskGroup.Run(millisecondsDelay, async ct => { result = await function(ct); }, cancellationToken);

            return result;
        }

        [DebuggerStepThrough]
        public static async Task<T> Run<T>(TimeSpan delay, Func<CancellationToken, Task<T>> function, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            return await TaskGroup.Run((int)delay.TotalMilliseconds, function, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task<T> Run<T>(Func<CancellationToken, Task<T>> function, CancellationToken token, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            return await TaskGroup.Run(-1, function, token, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task<T> Run<T>(Func<CancellationToken, Task<T>> function, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");

            cancellationToken.ThrowIfCancellationRequested();

            return await TaskGroup.Run(-1, function, cancellationToken);
        }

        [DebuggerStepThrough]
        public static async Task Run(int millisecondsDelay, Func<CancellationToken, Task> function, CancellationToken[] tokens, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(function, "function");
            Guard.ArgumentNotNull(tokens, "tokens");

            // Requiring cancellationToken in tokens means the linked source always observes it, so
            // a cancellation on the linked token can be reported against the caller's token in the
            // catch below.
            if (!tokens.Contains(cancellationToken))
            {
                throw new ArgumentException("tokens must contain cancellationToken", "tokens");
            }

            cancellationToken.ThrowIfCancellationRequested();

            // The linked source cancels as soon as any token in tokens cancels, and it is disposed
            // when this block exits.
            using (CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(tokens))
            {
                // This inner using is disposed before the outer one, so whatever it does with
                // cts.Cancel happens while cts is not yet disposed.
                using (new DelegateDisposable(cts.Cancel, true))
                {
                    // With millisecondsDelay of 2000, CancelAfter cancels the linked token two
                    // seconds from this point, even if no supplied token fires.
                    if (millisecondsDelay != -1)
                    {
                        cts.CancelAfter(millisecondsDelay);
                    }

                    try
                    {
                        // A token that is already cancelled throws here with its own token rather
                        // than the linked one, so the catch rethrows it unchanged.
                        foreach (CancellationToken token in tokens)
                        {
                            token.ThrowIfCancellationRequested();
                        }

                        await function(cts.Token);
                    }
                    catch (OperationCanceledException ex)
                    {
                        // Only exceptions raised on the linked token are rewritten; exceptions
                        // carrying any other token propagate exactly as thrown.
                        if (ex.CancellationToken != cts.Token)
                        {
                            throw;
                        }

                        // Callers see cancellationToken on the exception even when the timeout or
                        // another token caused it; the original exception is kept as
                        // InnerException.
                        throw new OperationCanceledException("Operation canceled.", ex, cancellationToken);
                    }
                }
            }
        }
    }
}
