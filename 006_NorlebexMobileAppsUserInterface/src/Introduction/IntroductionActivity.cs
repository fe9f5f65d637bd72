using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
    /// <summary>
    /// Shows an introduction message to the user and allows him to either enter the pairing workflow or start demo mode.
    /// </summary>
    [Activity(Theme = "@style/IntroductionTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class IntroductionActivity : SingleFragmentActivityBase
    {
        /// <summary>
        /// The introduction fragment is handed to the single fragment base together with a flag
        /// whose meaning is defined by that base class.
        /// </summary>
        public IntroductionActivity() : base(new IntroductionFragment(), false)
        {
        }

        protected override int ActivityLayoutId
        {
            get { return Resource.Layout.introduction_activity; }
        }
    }
}
