// Stand-in for the Android activity manager: one task of activities on the UI thread, launched and finished in the
// order Android uses (pause the old top, create/start/resume the new one, then stop or destroy the old one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;

namespace Android.App
{
    internal static class ActivityStack
    {
        internal static readonly List<Activity> Activities = new List<Activity>();

        internal static Activity Top => Activities.LastOrDefault();

        internal static Activity FindActivity(Context context)
        {
            for (var depth = 0; context != null && depth < 20; depth++)
            {
                if (context is Activity activity)
                {
                    return activity;
                }

                context = (context as ContextWrapper)?.BaseContext;
            }

            return null;
        }

        internal static void Start(Context source, Intent intent, int requestCode, Fragment fragment)
        {
            var caller = FindActivity(source);
            Looper.MainLooper.Post(() => Launch(caller, intent, requestCode, fragment));
        }

        internal static void Finish(Activity activity) => Looper.MainLooper.Post(() => Remove(activity));

        private static void Launch(Activity caller, Intent intent, int requestCode, Fragment fragment)
        {
            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
            {
                // Anything that is not an Activity type is only recorded by the host, and a caller
                // waiting for a result gets Canceled at once; on Android the target would run and
                // send back the result it sets.
                AndroidHost.AddExternalIntent(intent);
                if (requestCode >= 0 && caller != null && caller.State != Activity.LifecycleState.Destroyed)
                {
                    DeliverResult(caller, fragment, requestCode, Result.Canceled, null);
                }

                return;
            }

            var cleared = new List<Activity>();
            if (intent.Flags.HasFlag(ActivityFlags.NewTask) && intent.Flags.HasFlag(ActivityFlags.ClearTask))
            {
                cleared.AddRange(Activities);
            }
            else if (intent.Flags.HasFlag(ActivityFlags.ClearTop))
            {
                // Other flags such as SingleTop are not read, so the matching activity is always
                // destroyed and a new one created instead of getting OnNewIntent.
                var index = Activities.FindLastIndex(a => a.GetType() == intent.Component);
                if (index >= 0)
                {
                    cleared.AddRange(Activities.Skip(index));
                }
            }

            var previous = Top;
            if (previous != null && previous.State == Activity.LifecycleState.Resumed)
            {
                previous.PerformPause();
            }

            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            if (requestCode >= 0)
            {
                activity.ResultTo = caller;
                activity.ResultFragment = fragment;
                activity.RequestCode = requestCode;
            }

            var attribute = intent.Component.GetCustomAttribute<ActivityAttribute>();
            var label = attribute?.Label ?? Application.Context.GetType().GetCustomAttribute<ApplicationAttribute>()?.Label;
            if (label != null)
            {
                activity.Title = label;
            }

            activity.PerformAttachBaseContext(Application.Context);
            foreach (var old in cleared)
            {
                old.MarkFinishing();
                Activities.Remove(old);
            }

            Activities.Add(activity);
            activity.PerformCreate();
            if (activity.IsFinishing)
            {
                Activities.Remove(activity);
                activity.PerformDestroy();
                ResumeTop(activity);
            }
            else
            {
                activity.PerformStart(false);
                activity.PerformResume();
            }

            foreach (var old in cleared)
            {
                Destroy(old);
            }

            if (previous != null && !cleared.Contains(previous) && previous.State == Activity.LifecycleState.Started && Activities.Contains(previous) && Top != previous)
            {
                previous.PerformStop();
            }
        }

        private static void Remove(Activity activity)
        {
            if (activity.State == Activity.LifecycleState.Destroyed || !Activities.Contains(activity))
            {
                return;
            }

            var wasTop = Top == activity;
            if (activity.State == Activity.LifecycleState.Resumed)
            {
                activity.PerformPause();
            }

            Activities.Remove(activity);
            if (wasTop)
            {
                ResumeTop(activity);
            }
            else if (activity.ResultTo != null && activity.ResultTo.State != Activity.LifecycleState.Destroyed)
            {
                DeliverResult(activity.ResultTo, activity.ResultFragment, activity.RequestCode, activity.ResultCode, activity.ResultData);
            }

            Destroy(activity);
        }

        private static void ResumeTop(Activity finished)
        {
            var next = Top;
            if (next == null)
            {
                return;
            }

            // The result arrives here before the restart and start of a stopped caller, whereas
            // Android calls OnActivityResult after OnStart, just before OnResume.
            if (finished.ResultTo == next)
            {
                DeliverResult(next, finished.ResultFragment, finished.RequestCode, finished.ResultCode, finished.ResultData);
            }

            if (next.State == Activity.LifecycleState.Created)
            {
                next.PerformStart(true);
            }

            if (next.State == Activity.LifecycleState.Started && !next.IsFinishing)
            {
                next.PerformResume();
            }
        }

        internal static void Destroy(Activity activity)
        {
            if (activity.State == Activity.LifecycleState.Resumed)
            {
                activity.PerformPause();
            }

            if (activity.State == Activity.LifecycleState.Started)
            {
                activity.PerformStop();
            }

            if (activity.State != Activity.LifecycleState.Destroyed)
            {
                activity.MarkFinishing();
                activity.PerformDestroy();
            }
        }

        private static void DeliverResult(Activity caller, Fragment fragment, int requestCode, Result resultCode, Intent data)
        {
            if (fragment != null)
            {
                if (fragment.IsAdded && fragment.Activity == caller)
                {
                    fragment.OnActivityResult(requestCode, resultCode, data);
                }
            }
            else
            {
                caller.PerformActivityResult(requestCode, resultCode, data);
            }
        }
    }
}
