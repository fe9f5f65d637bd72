/*
 * Runs delegates on the Android main thread through a Handler bound to the main looper, either
 * without waiting or by blocking or awaiting the result. Each Invoke and InvokeAsync runs the
 * delegate inline when the caller is already on the main thread. Otherwise it goes through
 * InvokeInternal, which posts a Runnable and returns a TaskCompletionSource task that the Runnable
 * completes with the delegate's result or exception. Crash ends the whole process.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Java.Lang;
using Exception = System.Exception;
using Thread = System.Threading.Thread;
using J = Java;

namespace Norlebex.MobileApps.Core.Threading
{
	public sealed class DeviceMainThreadDispatcher : IMainThreadDispatcher
	{
		/// <summary>
		/// Queues the action without waiting, even when called on the main thread, so it runs on a
		/// later turn of the main looper.
		/// </summary>
		public void BeginInvoke(Action action)
		{
		    using (Handler h = new Handler(Looper.MainLooper))
		    {
		        h.Post(action);
		    }
		}


        public void Invoke(Action action)
        {
            if (IsCurrentThreadMain)
            {
                action();
                return;
            }

            // The void action is wrapped as a Func<bool> so the generic InvokeInternal can be
            // reused; Wait blocks the caller, and any exception from the action surfaces as an
            // AggregateException.
            InvokeInternal(() => { action(); return true; }).Wait();

        }

        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrentThreadMain)
            {
                return func();
            }

            // Result blocks the calling thread until the main thread has run func, wrapping any
            // thrown exception in an AggregateException.
            return InvokeInternal(func).Result;
        }

        public async Task InvokeAsync(Func<Task> func)
        {
            // Adapts the result-less Func<Task> into a Task<bool> so it fits the generic
            // InvokeInternal overload.
            async Task<bool> Func()
            {
                await func();
                return true;
            }

            if (IsCurrentThreadMain)
            {
                await func();
                return;
            }

            await InvokeInternal(Func);
        }

        public async Task<T> InvokeAsync<T>(Func<Task<T>> func)
        {
            if (IsCurrentThreadMain)
            {
                return await func();
            }

            return await InvokeInternal(func);
        }


        bool IMainThreadDispatcher.IsCurrentThreadMain => IsCurrentThreadMain;

        /// <summary>
        /// A thread with no looper gets null from MyLooper, so this is false.
        /// </summary>
        public static bool IsCurrentThreadMain => Looper.MyLooper() == Looper.MainLooper;


        public static void Crash()
        {
            // Terminates the process with exit status 1.
            J.Lang.JavaSystem.Exit(1);
        }

        private Task<T> InvokeInternal<T>(Func<Task<T>> func)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
            var h = new Handler(Looper.MainLooper);
            var runnable = new Runnable(async () =>
            {
                try
                {
                    T result = await func();
                    // Completing the source on a thread-pool thread keeps the awaiting code's
                    // continuations from running inline on the main looper.
                    await Task.Run(() => tcs.SetResult(result));
                }
                catch (Exception ex)
                {
                    await Task.Run(() => tcs.SetException(ex));
                }
            });


            h.Post(runnable);
            return tcs.Task;
        }


        private Task<T> InvokeInternal<T>(Func<T> func)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
            var h = new Handler(Looper.MainLooper);
            var runnable = new Runnable(async () =>
            {
                try
                {
                    T result = func();
                    await Task.Run(() => tcs.SetResult(result));
                }
                catch (Exception ex)
                {
                    await Task.Run(() => tcs.SetException(ex));
                }
            });


            h.Post(runnable);
            return tcs.Task;
        }

    }
}
