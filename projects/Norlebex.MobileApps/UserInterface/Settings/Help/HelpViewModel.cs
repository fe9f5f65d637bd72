/*
 * Help view model that fills in the two support app addresses. The constructor only passes its
 * translation, link and analytics services to the base class. Everything else comes from
 * HelpViewModelBase.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Settings.Help
{
    /// <summary>
    /// Help menu: translated labels and the command that opens the support app (or its store page).
    /// </summary>
    public sealed class HelpViewModel : HelpViewModelBase
    {
        private const string SupportAppPackageName = "example.hearingvendor.supportapp";
        private const string SupportAppStorePageUrl = "http://www.hearing-vendor.example/supportapp";

        public HelpViewModel(ITranslationManager translationManager, ILinkService linkService, IDefaultAnalyticsLogger analyticsLogger)
            : base(translationManager, linkService, analyticsLogger)
        {
        }

        /// <summary>
        /// Returns the package identifier constant, not a web address.
        /// </summary>
        protected override string SupportAppUrl
        {
            get { return SupportAppPackageName; }
        }

        /// <summary>
        /// Returns the constant address of the support app's store page.
        /// </summary>
        protected override string SupportAppStoreUrl
        {
            get { return SupportAppStorePageUrl; }
        }
    }
}
