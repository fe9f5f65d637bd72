/*
 * Maps a view type to a new view wrapped in a ViewContainer. Most types become a red message
 * banner with white text whose message is a fixed translation. The two battery types go through
 * their own method, which inserts the product name into the translated message. The zoom position
 * dialog and the user consent view are created without text. Each successful call builds a new
 * view.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.UserInterface.Introduction;
using Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl;

namespace Norlebex.MobileApps.UserInterface.Utility
{
    /// <summary>
    /// Creates the Android views the portable services show in modal dialogs: message banners, the zoom position
    /// dialog and the user consent view.
    /// </summary>
    public sealed class ViewFactory : IViewFactory
    {
        /// <summary>
        /// White, shared by every banner.
        /// </summary>
        private static readonly Color BannerForeground = new Color(255, 255, 255);

        private readonly ITranslationManager _translationManager;

        public ViewFactory(ITranslationManager translationManager)
        {
            // Kept for the factory's lifetime and used on each call, so a banner shows the
            // language current when the banner is created.
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
        }

        /// <summary>
        /// Any type not listed throws ArgumentException, including the two battery banner types,
        /// which must come through CreateStreamerBatteryStatusView.
        /// </summary>
        public IViewContainer CreateView(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.ConnectionLostBanner:
                    return CreateBanner(_translationManager.Translate(LocalizationKeys.ConnectionLostBanner.Message));
                case ViewType.NotFittedBanner:
                    return CreateBanner(_translationManager.Translate(LocalizationKeys.NotFittedBanner.Message));
                case ViewType.InvalidFittingBanner:
                    return CreateBanner(_translationManager.Translate(LocalizationKeys.InvalidFittingBanner.Message));
                case ViewType.ApplicationUpgradeRequired:
                    return CreateBanner(_translationManager.Translate(LocalizationKeys.ApplicationUpgradeRequiredBanner.Message));
                case ViewType.StreamerDisabledBanner:
                    return CreateBanner(_translationManager.Translate(LocalizationKeys.StreamerDisabledBanner.Message));
                case ViewType.ZoomPositionDialog:
                    return new ViewContainer(new ZoomPositionDialog());
                case ViewType.UserConsent:
                    return new ViewContainer(new UserConsentView());
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported view type: {0}", viewType));
            }
        }

        /// <summary>
        /// Accepts only the low and very low battery types. The translated message is a format with
        /// the product name at {0}, filled in with the current culture, so a translation of "{0}
        /// battery low" with product name P gives "P battery low".
        /// </summary>
        public IViewContainer CreateStreamerBatteryStatusView(ViewType viewType, string productName)
        {
            string key;
            switch (viewType)
            {
                case ViewType.StreamerLowBatteryBanner:
                    key = LocalizationKeys.StreamerLowBatteryBanner.Message;
                    break;
                case ViewType.StreamerVeryLowBatteryBanner:
                    key = LocalizationKeys.StreamerVeryLowBatteryBanner.Message;
                    break;
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported battery view type: {0}", viewType));
            }

            return CreateBanner(string.Format(CultureInfo.CurrentCulture, _translationManager.Translate(key), productName));
        }

        /// <summary>
        /// Builds a fresh MessageBanner on each call, with the fixed red background and the shared
        /// foreground.
        /// </summary>
        private static IViewContainer CreateBanner(string message)
        {
            return new ViewContainer(new MessageBanner { Message = message, BackgroundColor = Color.Red, ForegroundColor = BannerForeground });
        }
    }
}
