/*
 * Gives fragments a shared base that records which container they live in, defaulting to
 * fragment_container. It also exposes the host activity typed as ActionBarActivityBase.
 * LoadFragment swaps another fragment into that same container with an open transition. Because
 * the swap is pushed onto the back stack, the host's Back handling returns to the previous
 * fragment.
 */
using System;
using Android.Support.V4.App;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public abstract class FragmentBase : Fragment
    {
        private readonly int _fragmentContainerId;

        protected FragmentBase()
        {
            _fragmentContainerId = Resource.Id.fragment_container;
        }

        protected FragmentBase(int fragmentContainerId)
        {
            _fragmentContainerId = fragmentContainerId;
        }

        protected int FragmentContainerId
        {
            get { return _fragmentContainerId; }
        }

        /// <summary>
        /// Hides Fragment.Activity. It throws InvalidOperationException when the fragment is
        /// detached (null) or hosted by any other activity type.
        /// </summary>
        protected ActionBarActivityBase Activity
        {
            get
            {
                var actionBarActivityBase = base.Activity as ActionBarActivityBase;
                if (actionBarActivityBase == null)
                {
                    throw new InvalidOperationException("Activity was not an ActionBarActivity");
                }

                return actionBarActivityBase;
            }
        }

        protected void LoadFragment<T>(T fragment)
        {
            // A fragment argument that is not a Fragment becomes null through the as-cast before
            // it is handed to Replace.
            var asFragment = fragment as Fragment;
            Activity.SupportFragmentManager
                .BeginTransaction()
                .Replace(FragmentContainerId, asFragment)
                .SetTransition(FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
