/*
 * First pairing step after Bluetooth, where the user picks one of two streamers. Each selection
 * control raises PropertyChanged. When its IsSelected turns true, the fragment stores the matching
 * product id on the view model, waits the view model's transition delay and replaces itself with
 * the first pairing instructions step, keeping itself on the back stack. OnStart attaches the
 * handlers, starts the view model and both controls, and sets the labels; OnStop reverses the
 * first three. Cached control lookups are dropped in OnCreateView so that they follow the newly
 * inflated view.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using AndroidFragment = Android.Support.V4.App.Fragment;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public sealed class AccessorySelectionFragment : FragmentBase
    {
        private AccessorySelectionControl _uDirect3SelectionControl;
        private AccessorySelectionControl _jalteviaSelectionControl;
        private readonly AccessorySelectionViewModel _viewModel = CompositionRoot.Container.Resolve<AccessorySelectionViewModel>();

        /// <summary>
        /// Android needs a parameterless constructor to recreate a fragment. The other constructor
        /// passes the container id that the next step is placed into.
        /// </summary>
        public AccessorySelectionFragment()
        {
        }

        public AccessorySelectionFragment(int fragmentContainerId) : base(fragmentContainerId)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ResetCachedViews();
            return inflater.Inflate(Resource.Layout.accessory_selection, container, false);
        }

        public override void OnStart()
        {
            // Handlers go on before the controls start, so a change the controls raise while
            // starting is already handled.
            RegisterControlEvents();
            _viewModel.Start();

            UDirect3SelectionControl.Start();
            JalteviaSelectionControl.Start();

            UpdateLabels();

            base.OnStart();
        }

        public override void OnStop()
        {
            UnregisterControlEvents();
            _viewModel.Stop();

            UDirect3SelectionControl.Stop();
            JalteviaSelectionControl.Stop();

            base.OnStop();
        }

        public AccessorySelectionControl UDirect3SelectionControl
        {
            get
            {
                return _uDirect3SelectionControl ?? (_uDirect3SelectionControl = View.FindViewById<AccessorySelectionControl>(Resource.Id.uDirect3SelectionControl));
            }
        }

        public AccessorySelectionControl JalteviaSelectionControl
        {
            get
            {
                return _jalteviaSelectionControl ?? (_jalteviaSelectionControl = View.FindViewById<AccessorySelectionControl>(Resource.Id.jalteviaSelectionControl));
            }
        }

        private void OnUDirect3SelectionControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to true continues. A deselection raises the same event and is ignored,
            // as is a change to any other property name.
            if (e.PropertyName == "IsSelected" && UDirect3SelectionControl.IsSelected)
            {
                SetSelectedStreamerAndContinue(ProductId.UDirect3);
            }
        }

        private void OnJalteviaSelectionControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected" && JalteviaSelectionControl.IsSelected)
            {
                SetSelectedStreamerAndContinue(ProductId.Jaltevia);
            }
        }

        /// <summary>
        /// This is async void, so an exception after the await cannot be caught by the caller. The
        /// transaction is committed, allowing state loss, even if the fragment has stopped during the
        /// delay, and is skipped once the fragment is removed.
        /// </summary>
        private async void SetSelectedStreamerAndContinue(ProductId selectedStreamer)
        {
            // The selection is stored before the delay, so it is already set when the instructions
            // step is created.
            _viewModel.SelectedStreamer = selectedStreamer;

            await Task.Delay(_viewModel.ScreenTransitionDelay);

            // The user has left this screen during the delay, so there is nothing to navigate from.
            if (!IsAdded || FragmentManager == null)
            {
                return;
            }

            // The instructions step gets the same container id, so it takes this screen's place.
            // The back-stack entry lets its back action, which pops the stack, return here.
            FragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, new PairingInstructionsStepOneFragment(FragmentContainerId))
                .SetTransition(FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .CommitAllowingStateLoss();
        }

        private void RegisterControlEvents()
        {
            UDirect3SelectionControl.PropertyChanged += OnUDirect3SelectionControlPropertyChanged;
            JalteviaSelectionControl.PropertyChanged += OnJalteviaSelectionControlPropertyChanged;
        }

        private void UnregisterControlEvents()
        {
            UDirect3SelectionControl.PropertyChanged -= OnUDirect3SelectionControlPropertyChanged;
            JalteviaSelectionControl.PropertyChanged -= OnJalteviaSelectionControlPropertyChanged;
        }

        private void UpdateLabels()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.AccessorySelection.Title));
            // The header is translated through an extension on the resource id. The streamer names
            // use the enum translation keys of the two product ids the controls select.
            Resource.Id.headerTextView.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.AccessorySelection.Header);
            UDirect3SelectionControl.AccessoryNameTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Enums.ProductCatalog.Common.ProductId.UDirect3);
            JalteviaSelectionControl.AccessoryNameTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Enums.ProductCatalog.Common.ProductId.Jaltevia);
        }
        
        /// <summary>
        /// Clears only the cached references; the next access to either control property looks it
        /// up again in the current view.
        /// </summary>
        public void ResetCachedViews()
        {
            _uDirect3SelectionControl = null;
            _jalteviaSelectionControl = null;
        }
    }
}
