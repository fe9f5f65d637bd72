/*
 * Implements a full-screen consent form, built in code on the application context, that is added
 * to some parent view and removes itself when dismissed. Construction resolves the view model and
 * inflates the layout. Attaching to a window syncs the checkbox and OK button from the view model,
 * hooks the control and view-model events, and translates every label; detaching unhooks the
 * events. The OK button accepts the privacy policy through a command and then dismisses the form,
 * while Cancel just dismisses it. Toggling the checkbox executes the analytics opt-in or opt-out
 * command. Changes in the settings or in the command's CanExecute come back through events and are
 * applied on the UI thread.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.UserInterface.Localization;
using Norlebex.MobileApps.UserInterface.Threading;
using CoreLocalization = Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
    /// <summary>
    /// User consent form.
    /// </summary>
    public sealed class UserConsentView : LinearLayout
    {
        private readonly UserConsentViewModel _viewModel;

        private View _view;
        private LinearLayout _mainLayout;

        private Button _cancelButton;
        private Button _okButton;
        private CheckBox _acceptTermsOfUseCheckBox;
        private TextView _titleTextView;
        private TextView _descriptionTextView;
        private TextView _termsOfUseTitleTextView;
        private TextView _termsOfUseDescriptionTextView;
        private TextView _disclaimerTitleTextView;
        private TextView _disclaimerDescriptionTextView;

        /// <summary>
        /// Each control property below looks up its view lazily and caches it. FindViewById
        /// searches the child views added by InflateView.
        /// </summary>
        public Button CancelButton { get { return _cancelButton ?? (_cancelButton = FindViewById<Button>(Resource.Id.cancel_btn)); } }
        public Button OkButton { get { return _okButton ?? (_okButton = FindViewById<Button>(Resource.Id.ok_btn)); } }
        public CheckBox AcceptTermsOfUseCheckBox { get { return _acceptTermsOfUseCheckBox ?? (_acceptTermsOfUseCheckBox = FindViewById<CheckBox>(Resource.Id.privacy_policy_confirmation)); } }
        public TextView TitleTextView { get { return _titleTextView ?? (_titleTextView = FindViewById<TextView>(Resource.Id.privacy_policy_title)); } }
        public TextView DescriptionTextView { get { return _descriptionTextView ?? (_descriptionTextView = FindViewById<TextView>(Resource.Id.privacy_policy_description)); } }
        public TextView TermsOfUseTitleTextView { get { return _termsOfUseTitleTextView ?? (_termsOfUseTitleTextView = FindViewById<TextView>(Resource.Id.terms_of_use_title)); } }
        public TextView TermsOfUseDescriptionTextView { get { return _termsOfUseDescriptionTextView ?? (_termsOfUseDescriptionTextView = FindViewById<TextView>(Resource.Id.terms_of_use_description)); } }
        public TextView DisclaimerTitleTextView { get { return _disclaimerTitleTextView ?? (_disclaimerTitleTextView = FindViewById<TextView>(Resource.Id.disclaimer_title)); } }
        public TextView DisclaimerDescriptionTextView { get { return _disclaimerDescriptionTextView ?? (_disclaimerDescriptionTextView = FindViewById<TextView>(Resource.Id.disclaimer_description)); } }

        /// <summary>
        /// Uses Application.Context rather than an activity context, so inflation and theming come
        /// from the application context.
        /// </summary>
        public UserConsentView() : base(Application.Context)
        {
            _viewModel = CompositionRoot.Container.Resolve<UserConsentViewModel>();
            // Fails at construction when the container cannot supply a view model.
            Guard.ArgumentNotNull(_viewModel, "viewModel");

            InflateView();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // UpdateView runs before the control handlers are attached. Setting the checkbox from
            // the settings here therefore does not execute an opt-in or opt-out command.
            UpdateView();
            RegisterControlEvents();
            RegisterViewModelEvents();
            TranslateLabels();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            UnregisterControlEvents();
            UnregisterViewModelEvents();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            DismissView();
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // The accept command runs before the view is removed. Dismissal happens whether or not
            // the command changes anything.
            _viewModel.AcceptPrivacyPolicyCommand.Execute(null);
            DismissView();
        }

        private void OnAcceptTermsOfUseCheckBoxCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Reads the checkbox's current state instead of the event args, and maps checked to
            // opt-in and unchecked to opt-out.
            if (AcceptTermsOfUseCheckBox.Checked)
            {
                _viewModel.OptInToAnalyticsCommand.Execute(null);
            }
            else
            {
                _viewModel.OptOutFromAnalyticsCommand.Execute(null);
            }
        }

        private void OnUserConsentSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The settings may change off the UI thread, so the view refresh is dispatched there.
            Dispatcher.InvokeOnUiThread(UpdateView);
        }

        private void OnAcceptPrivacyPolicyCommandCanExecuteChanged(object sender, EventArgs e)
        {
            Dispatcher.InvokeOnUiThread(UpdateOkButtonEnabled);
        }

        private void RegisterControlEvents()
        {
            OkButton.Click += OnOkButtonClick;
            CancelButton.Click += OnCancelButtonClick;
            AcceptTermsOfUseCheckBox.CheckedChange += OnAcceptTermsOfUseCheckBoxCheckedChange;
        }

        private void RegisterViewModelEvents()
        {
            _viewModel.UserConsentSettings.PropertyChanged += OnUserConsentSettingsPropertyChanged;
            _viewModel.AcceptPrivacyPolicyCommand.CanExecuteChanged += OnAcceptPrivacyPolicyCommandCanExecuteChanged;
        }

        private void UnregisterControlEvents()
        {
            OkButton.Click -= OnOkButtonClick;
            CancelButton.Click -= OnCancelButtonClick;
            AcceptTermsOfUseCheckBox.CheckedChange -= OnAcceptTermsOfUseCheckBoxCheckedChange;
        }

        private void UnregisterViewModelEvents()
        {
            _viewModel.UserConsentSettings.PropertyChanged -= OnUserConsentSettingsPropertyChanged;
            _viewModel.AcceptPrivacyPolicyCommand.CanExecuteChanged -= OnAcceptPrivacyPolicyCommandCanExecuteChanged;
        }

        /// <summary>
        /// Called on every attach, so the labels follow the translation manager's current language
        /// each time the form is shown. The button captions come from the BasicWord No/Yes enum
        /// values in all upper case.
        /// </summary>
        private void TranslateLabels()
        {
            TitleTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Privacy.PrivacyPolicy.Title);
            DescriptionTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Privacy.PrivacyPolicy.Description);
            TermsOfUseTitleTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.About.TermsOfUse.Title);
            TermsOfUseDescriptionTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.About.TermsOfUse.Description);
            DisclaimerTitleTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.About.Disclaimer.Title);
            DisclaimerDescriptionTextView.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.About.Disclaimer.Description);
            AcceptTermsOfUseCheckBox.Text = _viewModel.TranslationManager.Translate(LocalizationKeys.Privacy.PrivacyPolicy.Confirmation);
            CancelButton.Text = _viewModel.TranslationManager.TranslateEnum(BasicWord.No, CoreLocalization.EnumTranslationType.AllUpper);
            OkButton.Text = _viewModel.TranslationManager.TranslateEnum(BasicWord.Yes, CoreLocalization.EnumTranslationType.AllUpper);
        }

        private void UpdateView()
        {
            // The checkbox state is the inverse of OptOut. For example, OptOut = false shows it
            // checked. Once handlers are attached, changing Checked raises CheckedChange, which
            // executes the matching command.
            AcceptTermsOfUseCheckBox.Checked = !_viewModel.UserConsentSettings.OptOut;
            UpdateOkButtonEnabled();
        }

        private void UpdateOkButtonEnabled()
        {
            // Keeps the OK button's enabled state equal to the accept command's CanExecute(null).
            OkButton.Enabled = _viewModel.AcceptPrivacyPolicyCommand.CanExecute(null);
        }

        private void InflateView()
        {
            var inflater = Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;

            // Inflated with attachToRoot false and then added explicitly with AddView, which
            // places the inflated root as this layout's only child.
            _view = inflater.Inflate(Resource.Layout.UserConsentView, this, false);

            _mainLayout = _view.FindViewById<LinearLayout>(Resource.Id.main_layout);
            var displaySize = GetDisplaySize();

            // Size of the view is the display size of the device.
            _mainLayout.SetMinimumWidth(displaySize.X);
            _mainLayout.SetMinimumHeight(displaySize.Y);

            AddView(_view);
        }

        private void DismissView()
        {
            ((ViewGroup)Parent).RemoveView(this);
        }

        private Point GetDisplaySize()
        {
            // GetSystemService returns a Java object, so JavaCast is needed to get the
            // IWindowManager interface.
            var windowManager = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var size = new Point();
            // GetRealSize reports the full physical display, including the areas used by system
            // bars. On a 1080×1920 panel, for example, the main layout's minimum size becomes
            // 1080×1920.
            windowManager.DefaultDisplay.GetRealSize(size);
            return size;
        }
    }
}
