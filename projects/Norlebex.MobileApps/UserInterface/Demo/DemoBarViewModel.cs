/*
 * A view-model for the demo bar that lets the user leave demo mode, but only after confirming in
 * an OK/Cancel message box. On OK it runs the demo service's disable command and then asks the
 * view to navigate: to the pairing workflow if no device has ever been connected, otherwise to
 * remote control. Its own command is enabled exactly when the demo service's disable command can
 * run. Start and Stop add and remove the listener that keeps the button state current.
 */
using System;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Demo
{
    public sealed class DemoBarViewModel : ViewModelBase
    {
        private readonly ITranslationManager _translationManager;
        private readonly IDemoService _demoService;
        private readonly IDialogService _dialogService;
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Wraps the demo service's disable command with a confirmation step; it never disables
        /// demo mode itself, only opens the dialog.
        /// </summary>
        private readonly ICommand _confirmAndDisableDemoModeCommand;
        /// <summary>
        /// Kept in a field so the closed handler can detach from the same dialog instance it was
        /// attached to.
        /// </summary>
        private IMessageBoxDialog _messageBox;
        
        public DemoBarViewModel(ITranslationManager translationManager, IDemoService demoService, IDialogService dialogService, IConnectionService connectionService)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _demoService = Guard.ArgumentNotNull(demoService, "demoService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _confirmAndDisableDemoModeCommand = new Command(ConfirmAndDisableDemoModeCommandExecute, ConfirmAndDisableDemoModeCommandCanExecute);
        }

        /// <summary>
        /// Events are registered only here, so the command's CanExecuteChanged is forwarded only
        /// while the view model is started.
        /// </summary>
        public override void Start()
        {
            base.Start();
            RegisterEvents();
        }
       
        public override void Stop()
        {
            base.Stop();
            UnregisterEvents();
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public IDemoSettings DemoSettings
        {
            get { return _demoService.Settings; }
        }

        public ICommand ConfirmAndDisableDemoModeCommand
        {
            get { return _confirmAndDisableDemoModeCommand; }
        }

        /// <summary>
        /// Raised after demo mode is disabled when the connection settings show no previously
        /// connected device.
        /// </summary>
        public event EventHandler NavigateToPairingWorkflowRequested;

        /// <summary>
        /// Raised after demo mode is disabled when a device has been connected before.
        /// </summary>
        public event EventHandler NavigateToRemoteControlRequested;

        /// <summary>
        /// Forwards the demo service's availability change so bound controls query
        /// ConfirmAndDisableDemoModeCommandCanExecute again.
        /// </summary>
        private void OnEnableDemoCommandCanExecuteChanged(object sender, EventArgs e)
        {
            _confirmAndDisableDemoModeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Delegates to the demo service's disable command with a null parameter, so the button is
        /// never enabled when disabling is not possible.
        /// </summary>
        private bool ConfirmAndDisableDemoModeCommandCanExecute(object parameter)
        {
            return _demoService.DisableDemoCommand.CanExecute(null);
        }

        /// <summary>
        /// Only shows the confirmation; the actual disabling happens later in
        /// OnConfirmationMessageBoxClosed, depending on the button pressed.
        /// </summary>
        private void ConfirmAndDisableDemoModeCommandExecute(object parameter)
        {
            _messageBox = _dialogService.CreateMessageBoxDialog();
            _messageBox.MessageBoxButtons = MessageBoxButtons.OkAndCancel;
            _messageBox.Title = _translationManager.Translate(LocalizationKeys.DemoBar.ExitDemoModeDialog.Message);
            _messageBox.ShowDialog();
            _messageBox.MessageBoxClosed += OnConfirmationMessageBoxClosed;
        }

        private void OnConfirmationMessageBoxClosed(object sender, EventArgs<MessageBoxResult> e)
        {
            // Detaches first, so each dialog reports its result to this handler no more than once.
            _messageBox.MessageBoxClosed -= OnConfirmationMessageBoxClosed;
            // Cancel, or any result other than Ok, leaves demo mode on and requests no navigation.
            if (e.Data == MessageBoxResult.Ok)
            {
                _demoService.DisableDemoCommand.Execute(null);
                NotifyForNavigationRequest();
            }
        }

        /// <summary>
        /// Raises exactly one of the two navigation events per call, chosen by
        /// HasPreviouslyConnectedDevice in the connection settings.
        /// </summary>
        private void NotifyForNavigationRequest()
        {
            if (!_connectionService.Settings.HasPreviouslyConnectedDevice)
            {
                NavigateToPairingWorkflowRequested.Notify(this, EventArgs.Empty);
            }
            else
            {
                NavigateToRemoteControlRequested.Notify(this, EventArgs.Empty);
            }
        }
        
        private void RegisterEvents()
        {
            _demoService.DisableDemoCommand.CanExecuteChanged += OnEnableDemoCommandCanExecuteChanged;
        }

        private void UnregisterEvents()
        {
            _demoService.DisableDemoCommand.CanExecuteChanged -= OnEnableDemoCommandCanExecuteChanged;
        }

    }
}
