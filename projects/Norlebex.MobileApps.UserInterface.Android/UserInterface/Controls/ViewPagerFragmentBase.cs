/*
 * Abstract fragment base whose state save always writes one fixed boolean into the bundle before
 * the standard Fragment save runs.
 */
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Norlebex.MobileApps.UserInterface.Controls
{
	public abstract class ViewPagerFragmentBase : Fragment
    {
        protected ViewPagerFragmentBase()
        {
        }

        /// <summary>
        /// https://code.google.com/p/android/issues/detail?id=42601
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            // Added before the base call, so the saved bundle always holds at least this entry.
            outState.PutBoolean("Workaround", true);
            base.OnSaveInstanceState(outState);
        }
    }
}
