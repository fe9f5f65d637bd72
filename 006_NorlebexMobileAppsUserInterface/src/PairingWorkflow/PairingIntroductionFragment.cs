/*
 * Shows the opening screen of the pairing workflow, with a translated title, a header and a
 * continue text that acts as a button. The view model runs and the click handler is attached only
 * between OnStart and OnStop. On each click the fragment checks Bluetooth at that moment. It then
 * pushes either accessory selection or a screen asking to enable Bluetooth onto the back stack in
 * the same container.
 */
using System;
using Android.Bluetooth;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class PairingIntroductionFragment : FragmentBase
    {
        /// <summary>
        /// Cached lookup for the continue view; cleared on each inflation so it never refers to an
        /// older view tree.
        /// </summary>
        private TextView _continueTextView;
        private readonly PairingIntroductionViewModel _viewModel = CompositionRoot.Container.Resolve<PairingIntroductionViewModel>();

        public PairingIntroductionFragment()
        {
        }

        public PairingIntroductionFragment(int fragmentContainerId) : base(fragmentContainerId)
        {
        }

        private TextView ContinueTextView => _continueTextView ?? (_continueTextView = View.FindViewById<TextView>(Resource.Id.FragmentPairingIntroduction_TextView_Continue));

        private void ResetCachedViews()
        {
            _continueTextView = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Runs before the new view exists, since the cached view would otherwise belong to the
            // previous inflation.
            ResetCachedViews();

            var actionBar = Activity.SupportActionBar;
            // Turns on the up arrow for this screen; both calls act on the hosting activity's
            // support action bar.
            actionBar.SetDisplayHomeAsUpEnabled(true);
            actionBar.SetHomeButtonEnabled(true);

            return inflater.Inflate(Resource.Layout.FragmentPairingIntroduction, container, false);
        }

        public override void OnStart()
        {
            // The click handler and the view model share OnStart and OnStop as their lifetime, so
            // the handler is removed from the same cached view it was added to.
            RegisterControlEvents();
            _viewModel.Start();
            UpdateLabels();

            base.OnStart();
        }

        public override void OnStop()
        {
            UnregisterControlEvents();
            _viewModel.Stop();

            base.OnStop();
        }

        private void OnContinueTextViewClicked(object sender, EventArgs e)
        {
            Fragment fragment;
            // Checked on every click, so turning Bluetooth on or off between visits changes the
            // next screen.
            if (IsBluetoothEnabled())
            {
                fragment = new AccessorySelectionFragment(FragmentContainerId);
            }
            else
            {
                fragment = new EnableBluetoothFragment(FragmentContainerId);
            }
            
            FragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, fragment)
                .SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .Commit();
        }

        private void RegisterControlEvents()
        {
            ContinueTextView.Click += OnContinueTextViewClicked;
        }

        private void UnregisterControlEvents()
        {
            ContinueTextView.Click -= OnContinueTextViewClicked;
        }

        private void UpdateLabels()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.PairingIntroduction.Title));

            Resource.Id.FragmentPairingIntroduction_TextView_Header.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.PairingIntroduction.Header);
            ContinueTextView.Text = _viewModel.TranslationManager.TranslateEnum(BasicWord.Proceed);
        }

        private bool IsBluetoothEnabled()
        {
            // Devices without a Bluetooth adapter yield a null default adapter, which counts as
            // disabled and leads to the enable-Bluetooth screen.
            return BluetoothAdapter.DefaultAdapter != null && BluetoothAdapter.DefaultAdapter.IsEnabled;
        }
    }
}
