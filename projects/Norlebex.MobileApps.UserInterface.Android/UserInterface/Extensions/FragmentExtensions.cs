using System;

using Android.App;

namespace Norlebex.MobileApps.UserInterface.Extensions
{
    public static class FragmentExtensions
    {
        /// <summary>
        /// Executes the specified action on the UI thread of the fragment's activity, but only if the
        /// fragment is added to the activity both when this method is called and when the action runs.
        /// </summary>
        /// <param name="fragment">Fragment whose activity runs the action</param>
        /// <param name="action">Action which will be executed on the UI thread while the fragment is added</param>
        public static void RunOnUIThreadIfAttached(this Fragment fragment, Action action)
        {
            Core.Guard.ArgumentNotNull(fragment, "fragment");
            Core.Guard.ArgumentNotNull(action, "action");

            // Wrapping the action in the same check means a post queued while attached still does
            // nothing if the fragment is detached before it runs.
            Action guardedAction = () => ExecuteOnlyIfAdded(fragment, action);
            // The Activity is read only after the first IsAdded check passes, when it is expected
            // to be set.
            ExecuteOnlyIfAdded(fragment, () => fragment.Activity.RunOnUiThread(guardedAction));
        }

        private static void ExecuteOnlyIfAdded(Fragment fragment, Action action)
        {
            if (!fragment.IsAdded)
            {
                return;
            }

            action();
        }
    }
}
