/*
 * Provides the invisible activity that carries out the discoverability request and passes its
 * outcome back to the waiting caller. The starting intent holds the system request intent and a
 * callback action. OnCreate launches the system request, and OnActivityResult turns its result
 * code and data into a local broadcast with that action, then closes the activity. The callback
 * action used by the request is a key built from this class's full name.
 */
using System.Diagnostics;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Norlebex.MobileApps.Core.App;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Java.Lang;
using Java.Util;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Extension methods for BluetoothAdapter class.
    /// </summary>
    public static partial class BluetoothAdapterExtensions
    {
        #region Nested Types

        /// <summary>
        /// An invisible activity used to request Bluetooth discoverability.
        /// </summary>
        /// <remarks>
        /// Discoverabitlity needs to be requested for an Activity. There was no way to request
        /// disoverablity without having a window. For that reason an invisible window is existing.
        /// </remarks>
        [Activity(Theme = "@android:style/Theme.NoDisplay", ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation)]
        private sealed class ResultNotifyingActivity : CoreActivity
        {
            /// <summary>
            /// Lets OnActivityResult tell the result of the nested request apart from any other
            /// request code.
            /// </summary>
            private const int _activityRequestCode = 1;

            public static string ExtraIntent
            {
                get { return _extraIntent; }
            }

            public static string ExtraCallbackAction
            {
                get { return _extraCallbackAction; }
            }

            public static string ExtraResultCode
            {
                get { return _extraResultCode; }
            }

            public static string ExtraResultData
            {
                get { return _extraResultData; }
            }

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);

                // The activity does nothing useful without the nested system intent, which the
                // starter places under ExtraIntent.
                var intent = (Intent) Intent.GetParcelableExtra(ExtraIntent);
                Guard.AssertNotNull(intent);
                StartActivityForResult(intent, _activityRequestCode);
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                base.OnActivityResult(requestCode, resultCode, data);

                if (requestCode == _activityRequestCode)
                {
                    // The callback action comes from the intent that started this activity, not
                    // from data, so the broadcast reaches the receiver that the requester
                    // registered for that action.
                    var callbackAction = Intent.GetStringExtra(ExtraCallbackAction);
                    Guard.AssertNotNull(callbackAction);

                    var result = new Intent(callbackAction);
                    // The result code is sent as an int; a receiver reading it with
                    // Result.Canceled as its default treats a missing value the same as a refusal.
                    result.PutExtra(ExtraResultCode, (int) resultCode);
                    result.PutExtra(ExtraResultData, data);

                    // Send as a local broadcast because it's explicitly private to this app. The
                    // receiver is registered in turn as a local broadcast receiver in
                    // BroadcastIntentSource.
                    LocalBroadcastManager.GetInstance(ApplicationContext).SendBroadcast(result);

                    // Finishing only after the broadcast closes the window-less activity; results
                    // with other request codes leave it open.
                    Finish();
                }
            }

            /// <summary>
            /// Extra keys are prefixed with the nested type's full name so they do not collide with
            /// keys used by other components.
            /// </summary>
            static readonly string _extraIntent = typeof(ResultNotifyingActivity).FullName + ".extra.INTENT";
            static readonly string _extraCallbackAction = typeof(ResultNotifyingActivity).FullName + ".extra.CALLBACK_ACTION";
            static readonly string _extraResultCode = typeof(ResultNotifyingActivity).FullName + ".extra.RESULT_CODE";
            static readonly string _extraResultData = typeof(ResultNotifyingActivity).FullName + "extra.RESULT_DATA";
        }

        #endregion

        #region Non-Public Members

        /// <summary>
        /// The callback action is likewise prefixed with the outer class's full name, which keeps
        /// it distinct from platform and other app actions.
        /// </summary>
        static readonly string _actionRequestDiscoverabilityCallback = typeof(BluetoothAdapterExtensions).FullName + ".action.REQUEST_DISCOVERABILITY_CALLBACK";

        private static string ActionRequestDiscoverabilityCallback
        {
            get { return _actionRequestDiscoverabilityCallback; }
        }

        #endregion
    }
}
