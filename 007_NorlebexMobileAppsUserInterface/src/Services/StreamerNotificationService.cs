/*
 * Shows a localized OK dialog when the streamer status base class reports that streaming is
 * disabled, and closes it when streaming is enabled again. The two overrides share one field
 * holding the last dialog shown, which the dismiss path closes and clears. Unlike the connection
 * service, this `ShowDialog` has no pause check, so every disabled event creates a dialog.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class StreamerNotificationService : StreamerNotificationServiceBase
    {
        private readonly IDialogService _dialogService;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// Holds the last dialog created by `ShowDialog`, or null when none has been shown or after
        /// it has been dismissed.
        /// </summary>
        private IMessageBoxDialog _activeMessageBox;

        private readonly string _titleKey = LocalizationKeys.StreamerDisabledDialog.Title;
        private readonly string _messageKey = LocalizationKeys.StreamerDisabledDialog.Message;

        public StreamerNotificationService(IStreamerStatusService streamerStatusService, IDialogService dialogService, ITranslationManager translationManager) 
            : base(streamerStatusService)
        {
            _dialogService = dialogService.ArgumentNotNull(nameof(dialogService));
            _translationManager = translationManager.ArgumentNotNull(nameof(translationManager));
        }

        protected override void OnStreamingDisabled()
        {
            ShowDialog();
        }

        protected override void OnStreamingEnabled()
        {
            DismissActiveMessageBoxIfPresent();
        }

        private void ShowDialog()
        {
            var messageBoxDialog = _dialogService.CreateMessageBoxDialog();
            messageBoxDialog.Title = _translationManager.Translate(_titleKey);
            messageBoxDialog.Message = _translationManager.Translate(_messageKey);
            messageBoxDialog.MessageBoxButtons = MessageBoxButtons.Custom;
            messageBoxDialog.CustomButton1Text = _translationManager.TranslateEnum(BasicWord.OK);
            messageBoxDialog.ShowDialog();
            // Each disabled event overwrites this reference, so after two events only the newer
            // dialog is closed on enable.
            _activeMessageBox = messageBoxDialog;
        }

        private void DismissActiveMessageBoxIfPresent()
        {
            if (_activeMessageBox == null)
            {
                return;
            }

            _activeMessageBox.DismissDialog();
            // Setting the field to null makes repeated enabled events return early without calling
            // `DismissDialog` again.
            _activeMessageBox = null;
        }
    }
}
