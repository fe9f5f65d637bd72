/*
 * Turns connection events reported through the base-class overrides into localized message boxes
 * with one OK button. A lost connection shows one dialog, and each of three failure kinds shows
 * its own message under a shared title. A restored connection closes the dialog shown last.
 * `_activeMessageBox` is the only state shared between the show and dismiss paths. `ShowDialog`
 * does nothing while the inherited `IsPaused` flag is set.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class ConnectionNotificationService : ConnectionNotificationServiceBase
    {
        private readonly IDialogService _dialogService;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Holds the dialog from the latest successful `ShowDialog` call, or null before any dialog
        /// is shown and after a dismissal. A restore can close only this one dialog.
        /// </summary>
        private IMessageBoxDialog _activeMessageBox;
        
        /// <summary>
        /// The fields hold keys, not text, and `Translate` runs each time a dialog opens, so the
        /// text follows the translation manager's state at that moment.
        /// </summary>
        private readonly string _connectionLostTitleKey = LocalizationKeys.ConnectionLostDialog.Title;
        private readonly string _connectionLostMessageKey = LocalizationKeys.ConnectionLostDialog.Message;

        private readonly string _connectionFailedTitleKey = LocalizationKeys.ConnectionFailedDialog.Title;
        private readonly string _notFittedMessageKey = LocalizationKeys.ConnectionFailedDialog.NotFittedMessage;
        private readonly string _invalidFittingMessageKey = LocalizationKeys.ConnectionFailedDialog.InvalidFittingMessage;
        private readonly string _applicationUpgradeRequiredMessageKey = LocalizationKeys.ConnectionFailedDialog.ApplicationUpgradeRequired;

        public ConnectionNotificationService(IConnectionService connectionService, IDialogService dialogService,
            ITranslationManager translationManager) : base(connectionService)
        {
            _dialogService = dialogService.ArgumentNotNull(nameof(dialogService));
            _translationManager = translationManager.ArgumentNotNull(nameof(translationManager));
        }

        protected override void OnConnectionLost()
        {
            ShowDialog(_translationManager.Translate(_connectionLostTitleKey), _translationManager.Translate(_connectionLostMessageKey));
        }

        protected override void OnConnectionRestored()
        {
            DismissActiveMessageBoxIfPresent();
        }

        /// <summary>
        /// Any `ConnectionFailure` value other than the three listed falls through the switch, so
        /// no dialog is shown and `_activeMessageBox` is left unchanged.
        /// </summary>
        protected override void OnConnectionFailed(ConnectionFailure connectionFailure)
        {
            switch (connectionFailure)
            {
                case ConnectionFailure.NotFitted:
                    ShowDialog(_translationManager.Translate(_connectionFailedTitleKey), _translationManager.Translate(_notFittedMessageKey));
                    break;
                case ConnectionFailure.InvalidFitting:
                    ShowDialog(_translationManager.Translate(_connectionFailedTitleKey), _translationManager.Translate(_invalidFittingMessageKey));
                    break;
                case ConnectionFailure.AppVersionNotSupported:
                    ShowDialog(_translationManager.Translate(_connectionFailedTitleKey), _translationManager.Translate(_applicationUpgradeRequiredMessageKey));
                    break;
            }
        }

        private void ShowDialog(string title, string message)
        {
            // While paused, no dialog is created and any dialog reference stored earlier stays in
            // place for a later restore to dismiss.
            if (IsPaused)
            {
                return;
            }

            var messageBoxDialog = _dialogService.CreateMessageBoxDialog();
            messageBoxDialog.Title = title;
            messageBoxDialog.Message = message;
            // With `Custom` buttons and only `CustomButton1Text` set here, the dialog's button
            // carries the translated `BasicWord.OK` label.
            messageBoxDialog.MessageBoxButtons = MessageBoxButtons.Custom;
            messageBoxDialog.CustomButton1Text = _translationManager.TranslateEnum(BasicWord.OK);
            messageBoxDialog.ShowDialog();
            // The new reference replaces any earlier one, so a dialog still open from a previous
            // call can no longer be dismissed through this field.
            _activeMessageBox = messageBoxDialog;
        }

        private void DismissActiveMessageBoxIfPresent()
        {
            if (_activeMessageBox == null)
            {
                return;
            }

            _activeMessageBox.DismissDialog();
            // Clearing the field makes a second restore in a row return at the null check.
            _activeMessageBox = null;
        }
    }
}
