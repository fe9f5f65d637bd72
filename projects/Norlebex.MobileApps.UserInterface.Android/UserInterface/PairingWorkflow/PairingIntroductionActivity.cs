using Android.App;
using Android.Content.PM;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// An <see cref="Activity"/> that starts the process of a pairing.
    /// </summary>
    [Activity(
        Theme = "@style/PairingWorkflowTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public sealed class PairingIntroductionActivity : SingleFragmentActivityBase
    {
        /// <summary>
        /// Each instance of this activity holds its own fragment, so OnStop reaches the
        /// same fragment the activity was built with.
        /// </summary>
        private readonly PairingIntroductionFragment Fragment;
        /// <summary>
        /// Constructor.
        /// </summary>
        public PairingIntroductionActivity() : this(new PairingIntroductionFragment())
        {
        }

        private PairingIntroductionActivity(PairingIntroductionFragment fragment) : base(fragment, true)
        {
            Fragment = fragment;
        }

        ///<summary>
        /// Overriden methods.  
        ///</summary>
        #region Overriden Methods

        protected override void OnStart()
        {
            base.OnStart();
            SetActivityTitleTranslation(LocalizationKeys.PairingIntroduction.Title);
        }

        protected override void OnStop()
        {
            // The pairing workflow only ends when the activity is really closing, not on a plain
            // stop such as backgrounding.
            if (IsFinishing)
                Fragment.EndPairingWorkflow();
            base.OnStop();
        }
        #endregion
    }
}
