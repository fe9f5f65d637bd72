/*
 * Shared base of the pairing instruction steps: one layout with header, body, back and continue
 * texts and an accessory image. Each subclass supplies a step key, the continue text, the continue
 * click handling and the image. OnStart builds the text keys from the selected streamer and that
 * step key and fills the views. Back pops the fragment back stack. The view model resolved here is
 * exposed to subclasses through ViewModel.
 */
using System;
using System.Globalization;
using Android.OS;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Graphics;
using AndroidFragment = Android.Support.V4.App.Fragment;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    public abstract class PairingInstructionsFragmentBase : FragmentBase
    {
        private readonly string _stepTranslationKey;
        private TextView _headerTextView;
        private TextView _bodyTextView;
        private TextView _backTextView;
        private TextView _continueTextView;
        private ImageView _accessoryImageView;

        private readonly PairingInstructionsViewModel _viewModel = CompositionRoot.Container.Resolve<PairingInstructionsViewModel>();

        /// <summary>
        /// Used when Android recreates a step after a restore; the step then sits in the default
        /// container, the one the pairing activity uses.
        /// </summary>
        protected PairingInstructionsFragmentBase(string stepTranslationKey) : this(Resource.Id.fragment_container, stepTranslationKey)
        {
        }

        /// <summary>
        /// The container id is the one later steps are placed into. The step key must not be null,
        /// because it forms part of every text key this step looks up.
        /// </summary>
        protected PairingInstructionsFragmentBase(int fragmentContainerId, string stepTranslationKey) : base(fragmentContainerId)
        {
            _stepTranslationKey = Guard.ArgumentNotNull(stepTranslationKey, "stepTranslationKey");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ResetCachedViews();
            return inflater.Inflate(Resource.Layout.pairing_instructions, container, false);
        }

        public override void OnStart()
        {
            RegisterControlEvents();
            _viewModel.Start();

            UpdateView();

            base.OnStart();
        }

        public override void OnStop()
        {
            UnregisterControlEvents();
            _viewModel.Stop();

            base.OnStop();
        }

        public TextView HeaderTextView
        {
            get
            {
                return _headerTextView ?? (_headerTextView = View.FindViewById<TextView>(Resource.Id.headerTextView));
            }
        }

        public TextView BodyTextView
        {
            get
            {
                return _bodyTextView ?? (_bodyTextView = View.FindViewById<TextView>(Resource.Id.bodyTextView));
            }
        }

        public TextView BackTextView
        {
            get
            {
                return _backTextView ?? (_backTextView = View.FindViewById<TextView>(Resource.Id.backTextView));
            }
        }

        public TextView ContinueTextView
        {
            get
            {
                return _continueTextView ?? (_continueTextView = View.FindViewById<TextView>(Resource.Id.continueTextView));
            }
        }

        public ImageView AccessoryImageView
        {
            get
            {
                return _accessoryImageView ?? (_accessoryImageView = View.FindViewById<ImageView>(Resource.Id.accessoryImageView));
            }
        }

        protected abstract string ContinueButtonText { get; }
        /// <summary>
        /// Attached as the continue click handler in OnStart and detached in OnStop, so a subclass
        /// handles the click without wiring it.
        /// </summary>
        protected abstract void OnContinueClicked(object sender, EventArgs e);
        protected abstract void UpdateAccessoryImage();

        protected PairingInstructionsViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        private void OnBackClicked(object sender, System.EventArgs e)
        {
            // Popping returns to whichever screen put this step on the back stack; for the first
            // step, which the accessory selection adds, that is the accessory selection.
            FragmentManager.PopBackStack();
        }

        private void RegisterControlEvents()
        {
            ContinueTextView.Click += OnContinueClicked;
            BackTextView.Click += OnBackClicked;
        }

        private void UnregisterControlEvents()
        {
            ContinueTextView.Click -= OnContinueClicked;
            BackTextView.Click -= OnBackClicked;
        }

        private void UpdateView()
        {
            Activity.SetActionBarTitle(_viewModel.TranslationManager.Translate(LocalizationKeys.PairingInstructions.Title));

            // Keys are built per step. With UDirect3 selected and a step key K, the header key is
            // "UDirect3Instructions.K.Header" and the body key is "UDirect3Instructions.K.Body".
            var translationPrefix = GetTranslationPrefix();
            HeaderTextView.Text = _viewModel.TranslationManager.Translate(string.Format(CultureInfo.InvariantCulture, "{0}.Header", translationPrefix));
            BodyTextView.Text = _viewModel.TranslationManager.Translate(string.Format(CultureInfo.InvariantCulture, "{0}.Body", translationPrefix));
            ContinueTextView.Text = ContinueButtonText;

            // The image is set last, by the subclass, which can read the selected streamer through
            // ViewModel.
            UpdateAccessoryImage();
        }

        private string GetTranslationPrefix()
        {
            string prefix = string.Empty;

            // Jaltevia maps to the "UStreamInstructions" prefix, not to one named after itself.
            // Any other value throws InvalidOperationException, and because this runs from
            // OnStart, the step then fails to start.
            switch (_viewModel.SelectedStreamer)
            {
                case ProductCatalog.Common.ProductId.UDirect3:
                    prefix = "UDirect3Instructions";
                    break;
                case ProductCatalog.Common.ProductId.Jaltevia:
                    prefix = "UStreamInstructions";
                    break;
                default:
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, "Unable to display instructions for unsupported streamer {0}", _viewModel.SelectedStreamer));
            }

            return string.Join(".", prefix, _stepTranslationKey);
        }

        /// <summary>
        /// Called from OnCreateView. Each cleared field is looked up again on its next access, in
        /// the newly inflated view.
        /// </summary>
        public void ResetCachedViews()
        {
            _headerTextView = null;
            _bodyTextView = null;
            _backTextView = null;
            _continueTextView = null;
            _accessoryImageView = null;
        }
    }
}
