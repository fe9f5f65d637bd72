/*
 * Drives the introduction screen. The demo commands pass straight through from the demo service.
 * The consent command either requests navigation to the pairing workflow at once, or opens a user
 * consent dialog, which is built on first use. Between Start and Stop the view model listens for
 * changes to the consent settings. When the privacy policy becomes accepted during that time, it
 * raises the same navigation request. Start and Stop must therefore be called in pairs so the
 * handler is added and removed once.
 */
namespace Norlebex.MobileApps.UserInterface.Introduction
{
    using System;
    using System.ComponentModel;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Core.Presentation.Commands;
    using Norlebex.MobileApps.Core.Presentation.Localization;
    using Norlebex.MobileApps.ModelServices.Services;
    using Norlebex.MobileApps.UserInterface.Common;
    using Norlebex.MobileApps.UserInterface.Controls;
    using Norlebex.MobileApps.UserInterface.Controls.Windows;
    using Norlebex.MobileApps.UserInterface.PairingWorkflow;
    using Norlebex.MobileApps.UserInterface.Services;
    using Norlebex.MobileApps.UserInterface.Utility;

    public sealed class IntroductionViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IDemoService _demoService;
        private readonly IPairingWorkflowState _pairingWorkflowState;
        private readonly IDialogService _dialogService;
        private readonly IUserConsentService _userConsentService;
        private readonly IViewFactory _viewFactory;
        /// <summary>
        /// Stays null until the consent dialog is first needed; after that, the same instance is
        /// reused for every later showing.
        /// </summary>
        private IModalDialog _modalDialog;
        private readonly ICommand _showUserConsentDialogCommand;

        public IntroductionViewModel(
            ITranslationManager translationManager,
            IViewFactory viewFactory,
            IUserConsentService userConsentService,
            IDialogService dialogService,
            IDemoService demoService,
            IPairingWorkflowState pairingWorkflowState)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _userConsentService = Guard.ArgumentNotNull(userConsentService, "userConsentService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
            _viewFactory = Guard.ArgumentNotNull(viewFactory, "viewFactory");
            _pairingWorkflowState = Guard.ArgumentNotNull(pairingWorkflowState, "pairingWorkflowState");

            // The can-execute callback returns true, so this command is never disabled.
            _showUserConsentDialogCommand = new Command(ShowUserConsentDialogCommandExecute, ShowUserConsentDialogCommandCanExecute);
        }

        #region Overrides of ViewModelBase

        public override void Start()
        {
            base.Start();

            // Subscribing here rather than in the constructor limits the listening to the started
            // period. While subscribed, the settings object holds a reference to this view model
            // through the handler.
            RegisterEvents();
        }

        public override void Stop()
        {
            base.Stop();

            UnregisterEvents();
        }

        #endregion

        #region Commands

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public ICommand EnableDemoCommand
        {
            // Hands out the demo service's own command object rather than wrapping it.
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

        private void ShowUserConsentDialogCommandExecute(object arg)
        {
            // The policy is already accepted, so the dialog is skipped and navigation is requested
            // directly.
            if (_userConsentService.Settings.HasUserAcceptedPrivacyPolicy)
            {
                NavigateToPairingWorkflowRequested.Notify(this, EventArgs.Empty);
            }
            else
            {
                InitializeModalDialog();
                // Navigation is not requested here. It follows only if acceptance later raises a
                // settings change while the view model is started.
                _modalDialog.ShowDialog();
            }
        }

        private bool ShowUserConsentDialogCommandCanExecute(object arg)
        {
            return true;
        }

        #endregion

        private void OnUserConsentSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications for any other property name are ignored.
            if (e.PropertyName == "HasUserAcceptedPrivacyPolicy")
            {
                // Only a change to accepted triggers navigation; a change back to not accepted
                // does nothing.
                if (_userConsentService.Settings.HasUserAcceptedPrivacyPolicy)
                {
                    NavigateToPairingWorkflowRequested.Notify(this, EventArgs.Empty);
                }
            }
        }

        public void EndPairingWorkflow()
        {
            // Delegates to the shared pairing workflow state; nothing in this class calls it.
            _pairingWorkflowState.EndWorkflow();
        }

        public event EventHandler NavigateToPairingWorkflowRequested;

        #region Private Methds

        private void InitializeModalDialog()
        {
            // Without this check, each command execution would build a new view and dialog.
            if (_modalDialog == null)
            {
                IViewContainer viewContainer = _viewFactory.CreateView(ViewType.UserConsent);
                _modalDialog = _dialogService.CreateModalDialog(viewContainer);
                // Set only when the dialog is created; reused showings keep this setting.
                _modalDialog.DismissOnClick = false;
            }
        }

        private void RegisterEvents()
        {
            _userConsentService.Settings.PropertyChanged += OnUserConsentSettingsPropertyChanged;
        }


        private void UnregisterEvents()
        {
            // Removes the exact handler that RegisterEvents added, so Stop undoes Start.
            _userConsentService.Settings.PropertyChanged -= OnUserConsentSettingsPropertyChanged;
        }

        #endregion
    }
}
