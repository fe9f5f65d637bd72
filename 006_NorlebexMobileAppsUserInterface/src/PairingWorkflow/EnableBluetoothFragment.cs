/*
 * Pairing step that asks the user to switch on Bluetooth. Clicking the button marks it activated
 * and asks the default adapter to enable. After 500 ms the fragment replaces itself with the
 * accessory selection in the same container and keeps itself on the back stack. OnStart attaches
 * the click handler, starts the view model and translates the texts; OnStop detaches the handler
 * and stops the view model.
 */
using System;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using AndroidFragment = Android.Support.V4.App.Fragment;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.Localization;
using Button = Android.Widget.Button;
using TextView = Android.Widget.TextView;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class EnableBluetoothFragment : FragmentBase
    {
        private Button _enableBluetoothButton;
        private readonly EnableBluetoothViewModel _viewModel = CompositionRoot.Container.Resolve<EnableBluetoothViewModel>();

        /// <summary>
        /// The value is in milliseconds, because Task.Delay takes an int delay in that unit. The
        /// screen changes after this fixed time whether or not the adapter has finished turning on.
        /// </summary>
        private const int ScreenTransitionDelay = 500;

        public EnableBluetoothFragment()
        {
        }

        /// <summary>
        /// The base class keeps the container id, and it is reused for the next step, so the
        /// workflow swaps its screens inside one container.
        /// </summary>
        public EnableBluetoothFragment(int fragmentContainerId) : base(fragmentContainerId)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ResetCachedViews();
            return inflater.Inflate(Resource.Layout.enable_bluetooth, container, false);
        }

        public override void OnStart()
        {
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

        /// <summary>
        /// This is async void. The navigation after the delay runs, allowing state loss, even if the
        /// fragment has stopped in the meantime, and is skipped once the fragment is removed.
        /// </summary>
        private async void OnEnableBluetoothClicked(object sender, EventArgs e)
        {
            // Navigation after the wait does not depend on the adapter's state, so it also goes
            // ahead on a device without Bluetooth.
            EnableBluetooth();

            await Task.Delay(ScreenTransitionDelay);

            if (!IsAdded || FragmentManager == null)
            {
                return;
            }

            // Replace removes this screen from the container. Because the transaction is on the
            // back stack, back brings it back with a new view, which OnCreateView handles by
            // resetting the cached button.
            FragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, new AccessorySelectionFragment(FragmentContainerId))
                .SetTransition(FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .CommitAllowingStateLoss();

        }

        private void RegisterControlEvents()
        {
            EnableBluetoothButton.Click += OnEnableBluetoothClicked;
        }

        private void UnregisterControlEvents()
        {
            EnableBluetoothButton.Click -= OnEnableBluetoothClicked;
        }

        private void UpdateLabels()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.EnableBluetooth.Title));
            Resource.Id.headerTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.EnableBluetooth.Header);
            Resource.Id.bodyTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.EnableBluetooth.Body.Android);
            EnableBluetoothButton.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.EnableBluetooth.Button.Android);
        }
        
        private void EnableBluetooth()
        {
            EnableBluetoothButton.Activated = true;
            // Enable only starts switching on the adapter and returns at once. DefaultAdapter is
            // null on devices that have no Bluetooth, and then nothing is enabled.
            BluetoothAdapter.DefaultAdapter?.Enable();
        }

        public Button EnableBluetoothButton
        {
            get
            {
                return _enableBluetoothButton ?? (_enableBluetoothButton = View.FindViewById<Button>(Resource.Id.enableBluetoothButton));
            }
        }

        /// <summary>
        /// Called from OnCreateView, so the button lookup and its Click handler apply to the newly
        /// inflated view, not the previous one.
        /// </summary>
        public void ResetCachedViews()
        {
            _enableBluetoothButton = null;
        }
    }
}
