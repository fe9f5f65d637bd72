/*
 * View-model for the first screen shown when the app starts. Its consent command opens a
 * user-consent dialog while the privacy policy is not accepted. If the policy is already accepted,
 * it requests navigation to the pairing workflow straight away. While started, it listens to the
 * consent settings and requests the same navigation as soon as acceptance becomes true, so
 * accepting inside the dialog moves the flow on. The demo enable and disable commands come
 * straight from the demo service, and Start logs the introduction screen to analytics.
 */
using System;
using System.ComponentModel;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;
using Norlebex.MobileApps.UserInterface.Utility;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
    /// <summary>
    /// This MVVM view model is used by the introduction view which is shown when the application is started!
    /// </summary>
    public sealed class IntroductionViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IUserConsentService _userConsentService;
        private readonly IDemoService _demoService;
        private readonly IDialogService _dialogService;
        private readonly IViewFactory _viewFactory;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Created lazily on the first command run that needs it and reused afterwards, so the
        /// consent view is built once per view model.
        /// </summary>
        private IModalDialog _modalDialog;

        private readonly ICommand _showUserConsentDialogCommand;

        public IntroductionViewModel(ITranslationManager translationManager, IViewFactory viewFactory, IUserConsentService userConsentService, IDialogService dialogService, IDemoService demoService, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _userConsentService = Guard.ArgumentNotNull(userConsentService, "userConsentService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
            _viewFactory = Guard.ArgumentNotNull(viewFactory, "viewFactory");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _showUserConsentDialogCommand = new Command(ShowUserConsentDialogCommandExecute, ShowUserConsentDialogCommandCanExecute);
        }

        /// <summary>
        /// The consent listener is registered here; without Start, accepting the policy in the
        /// dialog would not lead to navigation.
        /// </summary>
        public override void Start()
        {
            base.Start();

            RegisterEvents();

            _analyticsLogger.LogScreen(AnalyticScreen.IntroductionScreen);
        }
       
        public override void Stop()
        {
            base.Stop();

            UnregisterEvents();
        }

        public IDemoSettings DemoSettings
        {
            get { return _demoService.Settings; }
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        /// <summary>
        /// The demo service's own command instance is exposed without wrapping, so its availability
        /// is whatever the service reports.
        /// </summary>
        public ICommand EnableDemoCommand
        {
            get { return _demoService.EnableDemoCommand; }
        }

        public ICommand DisableDemoCommand
        {
            get { return _demoService.DisableDemoCommand; }
        }

        public ICommand ShowUserConsentDialogCommand
        {
            get { return _showUserConsentDialogCommand; }
        }

        public event EventHandler NavigateToPairingWorkflowRequested;

        /// <summary>
        /// With the policy already accepted, no dialog is shown and navigation is requested at
        /// once; otherwise navigation waits for the settings change handled in
        /// OnUserConsentSettingsPropertyChanged.
        /// </summary>
        private void ShowUserConsentDialogCommandExecute(object arg)
        {
            if (!_userConsentService.Settings.HasUserAcceptedPrivacyPolicy)
            {
                InitializeModalDialog();

                _modalDialog.ShowDialog();
            }
            else
            {
                NavigateToPairingWorkflowRequested.Notify(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The consent command is always enabled; the decision between dialog and navigation is
        /// made when it runs.
        /// </summary>
        private bool ShowUserConsentDialogCommandCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// The property is matched by its name as a string, so a renamed setting would silently
        /// stop triggering navigation. A change back to not accepted requests nothing.
        /// </summary>
        private void OnUserConsentSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasUserAcceptedPrivacyPolicy")
            {
                if (_userConsentService.Settings.HasUserAcceptedPrivacyPolicy)
                {
                    NavigateToPairingWorkflowRequested.Notify(this, EventArgs.Empty);
                }
            }
        }

        private void InitializeModalDialog()
        {
            // The null check makes the consent view and its modal dialog a single instance shared
            // by every later ShowDialog call.
            if(_modalDialog == null)
            {
                var content = _viewFactory.CreateView(ViewType.UserConsent);
                _modalDialog = _dialogService.CreateModalDialog(content);
                _modalDialog.DismissOnClick = false;
            }
        }
        
        private void RegisterEvents()
        {
            _userConsentService.Settings.PropertyChanged += OnUserConsentSettingsPropertyChanged;
        }

        private void UnregisterEvents()
        {
            _userConsentService.Settings.PropertyChanged -= OnUserConsentSettingsPropertyChanged;
        }

    }
}
