/*
 * Keeps modal banners in step with the streamer status settings it subscribes to in the
 * constructor. A change to IsStreamingEnabled shows or clears the disabled banner, and a change to
 * HasBatteryStatus or BatteryState replaces the low or very low battery banner. Open banners are
 * kept by view type, so each update can dismiss the matching old banner before it shows a new one.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// This class is responsible for showing/hiding notifications related to the streamer mode.
    /// </summary>
    public sealed class StreamerNotificationService
    {
        private readonly IStreamerStatusSettings _streamerStatusSettings;
        private readonly IDialogService _dialogService;
        private readonly IViewFactory _viewFactory;
        private readonly ITranslationManager _translationManager;
        /// <summary>
        /// A banner closed by the user's click stays here until the next update for its view type
        /// dismisses and removes it. Dictionary.Add throws on a duplicate key, so each show path
        /// must dismiss that type first.
        /// </summary>
        private readonly IDictionary<ViewType, IModalDialog> _activeBanners = new Dictionary<ViewType, IModalDialog>();

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerNotificationService"/> class.
        /// </summary>
        /// <param name="streamerStatusService">The streamer status service.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="viewFactory">The view factory.</param>
        /// <param name="translationManager">The translation manager.</param>
        public StreamerNotificationService(IStreamerStatusService streamerStatusService, IDialogService dialogService, IViewFactory viewFactory, ITranslationManager translationManager)
        {
            // Only the Settings object is kept; every handler reads its current values from it.
            _streamerStatusSettings = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService").Settings;
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _viewFactory = Guard.ArgumentNotNull(viewFactory, "viewFactory");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");

            _streamerStatusSettings.PropertyChanged += OnStreamerStatusSettingsPropertyChanged;
        }

        private void OnStreamerStatusSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a subset of IStreamerStatusSettings UserInterface needs to be considered currently to handle
            // all streamer UI/dialog display-related stuff. If more parts of IStreamerStatusSettings are relevant
            // for UserInterface, their relations can be handled here.
            switch (e.PropertyName)
            {
                case "IsStreamingEnabled":
                    OnIsStreamingEnabledUpdated();
                    break;
                // Both battery properties lead to one handler that re-reads all values, so the
                // order in which they change does not matter.
                case "HasBatteryStatus":
                case nameof(IStreamerStatusSettings.BatteryState):
                    OnBatteryStateUpdated();
                    break;
            }
        }

        private void OnIsStreamingEnabledUpdated()
        {
            // The old banner is always cleared first, so when streaming turns back on the banner
            // just disappears, and when it turns off the Add in ShowBanner finds no existing key.
            DismissBannerIfActive(ViewType.StreamerDisabledBanner);
            if (!_streamerStatusSettings.IsStreamingEnabled)
            {
                ShowBanner(ViewType.StreamerDisabledBanner);
            }
        }

        private void OnBatteryStateUpdated()
        {
            // This returns before anything is dismissed, so invalid settings, a missing battery
            // status or Unknown leave any battery banner already shown on screen.
            if (!_streamerStatusSettings.IsValid || !_streamerStatusSettings.HasBatteryStatus || _streamerStatusSettings.BatteryState == BatteryState.Unknown)
            {
                return;
            }

            // Both battery banners are cleared so that at most one is shown. For example, going
            // from Low to VeryLow removes the Low banner and then shows the VeryLow one.
            DismissBannerIfActive(ViewType.StreamerLowBatteryBanner);
            DismissBannerIfActive(ViewType.StreamerVeryLowBatteryBanner);

            switch (_streamerStatusSettings.BatteryState)
            {
                // Medium and full only clear the banners and show nothing.
                case BatteryState.Medium:
                case BatteryState.Full:
                    // Nothing to do
                    break;
                case BatteryState.VeryLow:
                    ShowStreamerBatteryStatusBanner(ViewType.StreamerVeryLowBatteryBanner);
                    break;
                case BatteryState.Low:
                    ShowStreamerBatteryStatusBanner(ViewType.StreamerLowBatteryBanner);
                    break;
                // The exception is thrown inside the PropertyChanged handler, so it reaches
                // whoever raised the settings change.
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Received unsupported battery state: {0}", _streamerStatusSettings.BatteryState));
            }
        }

        private void ShowBanner(ViewType viewType)
        {
            var banner = _viewFactory.CreateView(viewType);
            var modelDialog = _dialogService.CreateModalDialog(banner);
            modelDialog.DismissOnClick = true;
            modelDialog.ShowDialog();
            _activeBanners.Add(viewType, modelDialog);
        }

        private void ShowStreamerBatteryStatusBanner(ViewType viewType)
        {
            // The short translated product name is passed to the view so the banner text names the
            // device. This needs ProductInfo to be set.
            var productName = _translationManager.TranslateEnum(_streamerStatusSettings.ProductInfo.ProductId, EnumTranslationType.Short);
            var banner = _viewFactory.CreateStreamerBatteryStatusView(viewType, productName);
            var modelDialog = _dialogService.CreateModalDialog(banner);
            modelDialog.DismissOnClick = true;
            modelDialog.ShowDialog();
            _activeBanners.Add(viewType, modelDialog);
        }

        private void DismissBannerIfActive(ViewType viewType)
        {
            // ToList takes a snapshot of the matches, so removing entries inside the loop does not
            // break the enumeration. Remove(kvp) removes the pair only if both its key and value
            // match.
            foreach (KeyValuePair<ViewType, IModalDialog> kvp in _activeBanners.Where(x => x.Key == viewType).ToList())
            {
                kvp.Value.DismissDialog();
                _activeBanners.Remove(kvp);
            }
        }
    }
}
