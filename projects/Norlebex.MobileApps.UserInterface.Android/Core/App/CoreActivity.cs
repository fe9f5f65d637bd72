/*
 * A base activity that reports its visibility to the shared ApplicationVisibilityProvider: visible
 * in OnStart and invisible in OnStop, each time after the base Android call.
 */
using System;
using Android.App;

namespace Norlebex.MobileApps.Core.App
{
    public abstract class CoreActivity : Activity
    {
        protected CoreActivity()
        {
        }

        /// <summary>
        /// The Xamarin runtime uses this constructor to wrap an existing Java instance.
        /// </summary>
        protected CoreActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();

            ApplicationVisibilityProvider.Instance.ActivityHasBecomeVisible();
        }

        protected override void OnStop()
        {
            base.OnStop();

            ApplicationVisibilityProvider.Instance.ActivityHasBecomeInvisible();
        }
    }
}
