/*
 * Extends SynchronizationContext so a delegate can run through Send, and so a context can be
 * awaited; the awaiter reports IsCompleted as true, so an await on it finishes at once on the
 * current thread and OnCompleted is not reached.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Norlebex.MobileApps.Core
{
    public static class SynchronizationContextExtensions
    {
        public static SynchronizationContextAwaiter GetAwaiter(this SynchronizationContext @this)
        {
            return new SynchronizationContextAwaiter();
        }

        public static void Invoke(this SynchronizationContext @this, Action callback)
        {
            @this.ArgumentNotNull(nameof(@this));
            callback.ArgumentNotNull(nameof(callback));

            // The state argument is unused; the lambda captures callback instead.
            @this.Send(state => {callback.Invoke();}, null);
        }

        public static T Invoke<T>(this SynchronizationContext @this, Func<T> callback)
        {
            @this.ArgumentNotNull(nameof(@this));
            callback.ArgumentNotNull(nameof(callback));

            var returnValue = default(T);
            // Send runs the delegate synchronously, so the captured returnValue is assigned before
            // it is read and returned; if callback throws, nothing is returned.
            @this.Send(state => {returnValue = callback.Invoke(); }, null);
            return returnValue;
        }
    }

    public sealed class SynchronizationContextAwaiter : INotifyCompletion
    {
        public bool IsCompleted => true;

        public SynchronizationContextAwaiter GetAwaiter()
        {
            return this;
        }

        public void OnCompleted(Action continuation)
        {
            throw new NotSupportedException();
        }

        public void GetResult()
        {
        }
    }
}
