/*
 * Runs each callback synchronously on the calling thread, but only after confirming that the
 * thread is the main thread. Called from any other thread, it prints a stack trace and ends the
 * process. As a result, Post and Send behave the same, and the Invoke overloads also reject a null
 * callback.
 */
using System;

namespace Norlebex.MobileApps.Core
{
    using System.Threading;
    using Norlebex.MobileApps.Core.Threading;

    public sealed class SerializingSynchronizationContext : SynchronizationContext, ISerializingSynchronizationContext
    {
	    public override void Post(SendOrPostCallback d, object state)
        {
            EnsureMainThread();

            d(state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            EnsureMainThread();

            d(state);
        }

        public SynchronizationContextAwaiter Deferred
        {
            get
            {
                EnsureMainThread();
                return new SynchronizationContextAwaiter();
            }
        }

        /// <summary>
        /// Makes the context itself awaitable, because await looks for a GetAwaiter method. Like
        /// Deferred, it checks the thread first.
        /// </summary>
        public SynchronizationContextAwaiter GetAwaiter()
        {
            EnsureMainThread();
            return new SynchronizationContextAwaiter();
        }

        public void Invoke(Action callback)
        {
            Guard.ArgumentNotNull(callback, "callback");

            EnsureMainThread();

            callback();
        }

        public T Invoke<T>(Func<T> callback)
        {
            Guard.ArgumentNotNull(callback, "callback");

            EnsureMainThread();

            return callback();
        }

        /// <summary>
        /// Writes the message and the trace to the console, then exits with code 1.
        /// </summary>
        private void EnsureMainThread()
        {
            if (!MainThreadDispatcher.IsCurrentThreadMain)
            {
                Console.WriteLine("Not Main Thread {0}", DebugStackTracer.GetTrace());
                Environment.Exit(1);
                throw new Exception("Not on main thread!");
            }
        }
    }
}
