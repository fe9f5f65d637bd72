using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using System;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Service showing a dialog if the streamer reports that it cannot be configured
    /// </summary>
    public sealed class AccessoryNotConfigurableNotificationService
    {
        private readonly IDialogService _dialogService;
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// The translation key for the message
        /// </summary>
        public const string BatteryLowKey = "BatteryLowBanner.Message";

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessoryNotConfigurableNotificationService"/> class.
        /// </summary>
        /// <param name="streamerConfigurationService">The streamer configuration model service</param>
        /// <param name="dialogService">The dialog service</param>
        /// <param name="translationManager">The translation manager</param>
        public AccessoryNotConfigurableNotificationService(IStreamerConfigurationService streamerConfigurationService, IDialogService dialogService, ITranslationManager translationManager)
        {
            // The streamer service is not kept; the subscription below is made once and never
            // removed, so this service lives as long as the streamer service does.
            Guard.ArgumentNotNull(streamerConfigurationService, "streamerConfigurationService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");

            streamerConfigurationService.NotConfigurable += OnNotConfigurable;
        }

        private void OnNotConfigurable(object sender, EventArgs e)
        {
            IMessageBoxDialog messageBoxDialog = _dialogService.CreateMessageBoxDialog();
            // No buttons are shown, so the dialog offers the user no button to close it.
            messageBoxDialog.MessageBoxButtons = MessageBoxButtons.None;
            // The message shown for a non-configurable accessory comes from the BatteryLowKey
            // translation entry.
            messageBoxDialog.Message = _translationManager.Translate(BatteryLowKey);
            messageBoxDialog.ShowDialog();
        }
    }
}
