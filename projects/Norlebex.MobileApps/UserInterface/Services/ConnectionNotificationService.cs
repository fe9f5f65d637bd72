using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Extensions;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Controls.Windows;
using Norlebex.MobileApps.UserInterface.Utility;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// This class is responsible for showing/hiding notifications related to the remote device connection state.
    /// </summary>
    public sealed class ConnectionNotificationService : IConnectionNotificationService
    {
        /// <summary>
        /// The connection service.
        /// </summary>
        private readonly IConnectionService _connectionService;

        /// <summary>
        /// The dialog service.
        /// </summary>
        private readonly IDialogService _dialogService;

        /// <summary>
        /// The view factory.
        /// </summary>
        private readonly IViewFactory _viewFactory;

        /// <summary>
        /// The active banner.
        /// </summary>
        private IModalDialog _activeBanner;

        /// <summary>
        /// A value indicating whether this instance is paused.
        /// </summary>
        private bool _isPaused;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionNotificationService"/> class.
        /// </summary>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="viewFactory">The view factory.</param>
        public ConnectionNotificationService(IConnectionService connectionService, IDialogService dialogService, IViewFactory viewFactory)
        {
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _dialogService = Guard.ArgumentNotNull(dialogService, "dialogService");
            _viewFactory = Guard.ArgumentNotNull(viewFactory, "viewFactory");

            // Both subscriptions last for the lifetime of the connection service and are never
            // removed.
            _connectionService.Settings.PropertyChanged += OnConnectionServicePropertyChanged;
            _connectionService.ConnectionFailed += OnConnectionFailed;
        }

        /// <summary>
        /// Checks the current connection state.
        /// </summary>
        public void CheckConnectionState()
        {
            // Used by screens on start, so the banner matches the state even when no property
            // change has been raised.
            UpdateBannerForConnectionState();
        }

        /// <summary>
        /// Pause all notifications.
        /// </summary>
        public void PauseAllNotifications()
        {
            _isPaused = true;
        }

        /// <summary>
        /// Resume all notifications.
        /// </summary>
        public void ResumeAllNotifications()
        {
            _isPaused = false;
        }

        /// <summary>
        /// Updates the banner for connection state.
        /// </summary>
        private void UpdateBannerForConnectionState()
        {
            // Make sure only those banner is showing which is actually valid for the current
            // connection state
            if (_connectionService.Settings.ConnectionState == DeviceConnectionState.Lost
                || _connectionService.Settings.ConnectionState == DeviceConnectionState.ConnectionAttemptProcessing)
            {
                // Lost and ConnectionAttemptProcessing both show the connection-lost banner;
                // ShowBanner replaces whatever banner was active.
                ShowBanner(ViewType.ConnectionLostBanner);
            }

            if (_connectionService.Settings.ConnectionState == DeviceConnectionState.Connected)
            {
                // Any other state leaves the current banner untouched, including a failure banner
                // shown by OnConnectionFailed.
                DismissActiveBannerIfPresent();
            }
        }

        /// <summary>
        /// Called when connection service property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnConnectionServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConnectionState")
            {
                UpdateBannerForConnectionState();
            }
        }

        /// <summary>
        /// Called when the connection failed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Norlebex.MobileApps.Core.Common.Events.EventArgs&lt;ConnectionFailure&gt;"/> instance containing the event data.</param>
        private void OnConnectionFailed(object sender, Core.Common.Events.EventArgs<ConnectionFailure> e)
        {
            switch (e.Data)
            {
                case ConnectionFailure.NotFitted:
                    ShowBanner(ViewType.NotFittedBanner);
                    break;
                case ConnectionFailure.ApplicationUpgradeRequired:
                    ShowBanner(ViewType.ApplicationUpgradeRequired);
                    break;
                case ConnectionFailure.InvalidFitting:
                    ShowBanner(ViewType.InvalidFittingBanner);
                    break;
                // Other failure values show no banner and leave any active banner in place.
                default:
                    // Nothing to do here
                    break;
            }
        }

        /// <summary>
        /// Shows the banner.
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        private void ShowBanner(ViewType viewType)
        {
            // Only one banner is kept at a time; the old one is dismissed even while paused, so
            // pausing still clears the screen.
            DismissActiveBannerIfPresent();

            // While paused, nothing is queued; a banner that was suppressed is not shown on resume
            // unless a new event or CheckConnectionState comes in.
            if (_isPaused)
            {
                // Currently suppressed
                return;
            }

            var banner = _viewFactory.CreateView(viewType);
            var modelDialog = _dialogService.CreateModalDialog(banner);
            modelDialog.DismissOnClick = true;
            modelDialog.ShowDialog();

            // Stored so the next ShowBanner, or a return to Connected, can dismiss it.
            _activeBanner = modelDialog;
        }

        /// <summary>
        /// Dismisses the active banner.
        /// </summary>
        private void DismissActiveBannerIfPresent()
        {
            if (_activeBanner == null)
            {
                return;
            }

            _activeBanner.DismissDialog();
            // Cleared so a second dismiss call does nothing.
            _activeBanner = null;
        }
    }
}
