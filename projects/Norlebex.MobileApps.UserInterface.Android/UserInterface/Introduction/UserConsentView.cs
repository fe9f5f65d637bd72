namespace Norlebex.MobileApps.UserInterface.Introduction
{
    using System;
    using System.ComponentModel;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Java.Lang;
    using Norlebex.MobileApps.Composition;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Presentation.Localization;
    using Norlebex.MobileApps.Localization;
    using Norlebex.MobileApps.UserInterface.Extensions;
    using Norlebex.MobileApps.UserInterface.Threading;

    using AndroidApplication = Android.App.Application;
    using AndroidView = Android.Views.View;
    
    /// <summary>
    /// Represents the user consent view.
    /// </summary>
    public sealed class UserConsentView : LinearLayout
    {
        /// <summary>
        /// The declining button to cancel user consent.
        /// </summary>
        private Button _cancelButton;

        /// <summary>
        /// The main layout.
        /// </summary>
        private LinearLayout _mainLayout;

        /// <summary>
        /// The accepting button to confirm the user consent.
        /// </summary>
        private Button _okButton;

        /// <summary>
        /// The privacy consent checkbox.
        /// </summary>
        private CheckBox _acceptTermsOfUseCheckBox;

        /// <summary>
        /// The user consent view model
        /// </summary>
        private readonly UserConsentViewModel _viewModel = CompositionRoot.Container.Resolve<UserConsentViewModel>();

        /// <summary>
        /// The root view.
        /// </summary>
        private AndroidView _view;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UserConsentView" /> class.
        /// </summary>
        public UserConsentView() : base(AndroidApplication.Context)
        {
            // enforce preconditions
            Guard.ArgumentNotNull(_viewModel, "viewModel");

            // Inflation runs in the constructor so the button and check box lookups already find
            // their views when the view is attached.
            InflateView();
        }

        /// <summary>
        /// Called when the view is attached to a window.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            // call the base implementation
            base.OnAttachedToWindow();

            // update the view controls
            UpdateView();

            // register events
            RegisterControlEvents();
            // Handlers are hooked after UpdateView so setting the check box from the settings does
            // not fire the analytics opt-in or opt-out commands.
            RegisterViewModelEvents();

            // translate labels
            TranslateLabels();
        }

        /// <summary>
        /// Called when the view is detached from a window.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            // Every handler registered on attach is removed here; the view model outlives this
            // view and would otherwise keep it alive and call into a removed view.
            UnregisterControlEvents();
            UnregisterViewModelEvents();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Gets the decline button.
        /// </summary>
        /// <value>
        /// The decline button.
        /// </value>
        public Button CancelButton
        {
            get
            {
                // The lookup is cached on first use; it depends on InflateView having added the
                // layout, otherwise FindViewById returns null.
                return _cancelButton ?? (_cancelButton = FindViewById<Button>(Resource.Id.cancel_button));
            }
        }

        /// <summary>
        /// Gets the accept Button.
        /// </summary>
        /// <value>
        /// The accept button.
        /// </value>
        public Button OkButton
        {
            get
            {
                return _okButton ?? (_okButton = FindViewById<Button>(Resource.Id.ok_button));
            }
        }

        /// <summary>
        /// Gets the accept terms of use check box.
        /// </summary>
        /// <value>
        /// The accept terms of use check box.
        /// </value>
        public CheckBox AcceptTermsOfUseCheckBox
        {
            get
            {
                return _acceptTermsOfUseCheckBox ?? (_acceptTermsOfUseCheckBox = FindViewById<CheckBox>(Resource.Id.acceptTermsOfUseCheckBox));
            }
        }

        /// <summary>
        /// Called when the cancel button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            DismissView();
        }

        /// <summary>
        /// Called when the ok button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            _viewModel.AcceptPrivacyPolicyCommand.Execute(null);
            // Accepting executes the command before the view removes itself, so the consent is
            // stored even though the view is gone right after.
            DismissView();
        }

        /// <summary>
        /// Called when the check box check state has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CompoundButton.CheckedChangeEventArgs"/> instance containing the event data.</param>
        private void OnAcceptTermsOfUseCheckBoxCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // The checked state maps directly to analytics: checked opts in, unchecked opts out,
            // and each toggle executes one of the two commands.
            if (AcceptTermsOfUseCheckBox.Checked)
            {
                _viewModel.OptInToAnalyticsCommand.Execute(null);
            }
            else
            {
                _viewModel.OptOutFromAnalyticsCommand.Execute(null);
            }
        }

        /// <summary>
        /// Called when user consent setting has changed.
        /// Updates the check box state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnUserConsentSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Settings may change on a background thread, so the update is marshalled to the UI
            // thread before touching controls.
            Dispatcher.InvokeOnUiThread(UpdateView);
        }

        /// <summary>
        /// Called when the view model says the state of the accept privacy policy may have changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnAcceptPrivacyPolicyCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // CanExecuteChanged may be raised off the UI thread, so enabling the button is posted
            // to it.
            Dispatcher.InvokeOnUiThread(UpdateOkButtonEnabled);
        }

        /// <summary>
        /// Registers control events.
        /// </summary>
        private void RegisterControlEvents()
        {
            OkButton.Click += OnOkButtonClick;
            CancelButton.Click += OnCancelButtonClick;
            AcceptTermsOfUseCheckBox.CheckedChange += OnAcceptTermsOfUseCheckBoxCheckedChange;
        }

        /// <summary>
        /// Registers view model events.
        /// </summary>
        private void RegisterViewModelEvents()
        {
            _viewModel.UserConsentSettings.PropertyChanged += OnUserConsentSettingsPropertyChanged;
            _viewModel.AcceptPrivacyPolicyCommand.CanExecuteChanged += OnAcceptPrivacyPolicyCommandCanExecuteChanged;
        }

        /// <summary>
        /// Unregisters control events.
        /// </summary>
        private void UnregisterControlEvents()
        {
            OkButton.Click -= OnOkButtonClick;
            CancelButton.Click -= OnCancelButtonClick;
            AcceptTermsOfUseCheckBox.CheckedChange -= OnAcceptTermsOfUseCheckBoxCheckedChange;
        }

        /// <summary>
        /// Unregisters view model events.
        /// </summary>
        private void UnregisterViewModelEvents()
        {
            _viewModel.UserConsentSettings.PropertyChanged -= OnUserConsentSettingsPropertyChanged;
            _viewModel.AcceptPrivacyPolicyCommand.CanExecuteChanged -= OnAcceptPrivacyPolicyCommandCanExecuteChanged;
        }

        /// <summary>
        /// Translates the labels.
        /// </summary>
        private void TranslateLabels()
        {
            // title
            Resource.Id.title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Title);

            // description
            Resource.Id.description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Description);

            // question 1 title
            Resource.Id.question1_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.TermsOfUse.Title);

            // question 1 description
            Resource.Id.question1_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.TermsOfUse.Description);

            // question 2 title
            Resource.Id.question2_title.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Disclaimer.Title);

            // question 2 description
            Resource.Id.question2_description.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.About.Disclaimer.Description);

            // checkbox title
            Resource.Id.acceptTermsOfUseCheckBox.TranslateViewText<TextView>(this, _viewModel.TranslationManager, LocalizationKeys.Privacy.PrivacyPolicy.Confirmation);

            // cancel button
            CancelButton.Text = _viewModel.TranslationManager.TranslateEnum(UserInterface.Localization.BasicWord.Cancel, EnumTranslationType.Title);

            // ok button
            OkButton.Text = _viewModel.TranslationManager.TranslateEnum(UserInterface.Localization.BasicWord.Confirm, EnumTranslationType.Title);
        }

        /// <summary>
        /// Updates the state of the dialog.
        /// </summary>
        private void UpdateView()
        {
            // update accept terms of use
            AcceptTermsOfUseCheckBox.Checked = !_viewModel.UserConsentSettings.OptOut;

            // update enabled overlay
            UpdateOkButtonEnabled();
        }

        /// <summary>
        /// Sets the OK button enabled.
        /// </summary>
        private void UpdateOkButtonEnabled()
        {
            // The OK button is enabled only while the accept command can run, so the view model
            // alone decides when consent may be given.
            OkButton.Enabled = _viewModel.AcceptPrivacyPolicyCommand.CanExecute(null);
        }

        /// <summary>
        /// Inflates the view.
        /// </summary>
        private void InflateView()
        {
            var inflater = (LayoutInflater)AndroidApplication.Context.GetSystemService(Context.LayoutInflaterService);
            
            // attachToRoot is false so the inflated view gets this layout's params but is added
            // explicitly below, after its minimum size is set.
            _view = inflater.Inflate(Resource.Layout.user_consent_dialog, this, false);
            _mainLayout = _view.FindViewById<LinearLayout>(Resource.Id.mainLayout);

            // set size of main layout to screen size
            var displaySize = GetDisplaySize();
            // The main layout is stretched to at least the full physical display so the consent
            // screen covers everything beneath it.
            _mainLayout.SetMinimumWidth(displaySize.X);
            _mainLayout.SetMinimumHeight(displaySize.Y);

            AddView(_view);
        }

        /// <summary>
        /// Dismisses the view.
        /// </summary>
        private void DismissView()
        {
            ((ViewGroup)Parent).RemoveView(this);
        }

        /// <summary>
        /// Gets the dimensions of the display.
        /// </summary>
        /// <returns>The display point.</returns>
        private Point GetDisplaySize()
        {
            var windowManager = AndroidApplication.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var displaySize = new Point();
            // GetRealSize includes system decorations such as the navigation bar, unlike GetSize,
            // so the minimum size spans the whole screen.
            windowManager.DefaultDisplay.GetRealSize(displaySize);
            return displaySize;
        }
    }
}
