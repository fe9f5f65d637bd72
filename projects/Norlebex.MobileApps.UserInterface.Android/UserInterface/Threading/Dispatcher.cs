/*
 * Runs an action on the Android main thread and returns only after it finishes. It runs directly
 * when already on the main looper; otherwise it posts the action there and blocks the caller until
 * the action completes.
 */
#region Using Directives

using System;
using System.Threading.Tasks;

using Android.OS;

#endregion

namespace Norlebex.MobileApps.UserInterface.Threading
{
    public static class Dispatcher
    {
        #region Methods

        public static void InvokeOnUiThread(Action action)
        {
            if (IsCurrentThreadUiThread())
            {
                action();
                return;
            }

            PostToUiThreadAndWait(action);
        }

        private static bool IsCurrentThreadUiThread()
        {
            return Looper.MyLooper() == Looper.MainLooper;
        }

        private static void PostToUiThreadAndWait(Action action)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            Handler handler = new Handler(Looper.MainLooper);
            Java.Lang.Runnable runnable = new Java.Lang.Runnable(() =>
            {
                try
                {
                    action();
                    tcs.SetResult(true);
                }
                catch (Exception exception)
                {
                    // The exception is stored on the task, so the Wait on the calling thread
                    // rethrows it wrapped in an AggregateException.
                    tcs.SetException(exception);
                }
            });

            handler.Post(runnable);
            tcs.Task.Wait();
        }
        #endregion
    }
}
