using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
    /// <summary>
    /// User consent view model.
    /// </summary>
    public sealed class UserConsentViewModel : ViewModelBase
    {
        readonly ITranslationManager _translationManager;
        readonly IUserConsentService _userConsentService;

        /// <summary>
        /// Creates user consent view model.
        /// </summary>
        /// <param name="userConsentService">User consent service.</param>
        /// <param name="translationManager">Translation manager.</param>
        public UserConsentViewModel(
            IUserConsentService userConsentService,
            ITranslationManager translationManager)
        {
            // Both services are required; every property below forwards to them without a null
            // check.
            _userConsentService = Guard.ArgumentNotNull(userConsentService, "userConsentService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// The translation manager.
        /// </summary>
        public ITranslationManager TranslationManager { get { return _translationManager; } }

        /// <summary>
        /// The user consent settings.
        /// </summary>
        public IUserConsentSettings UserConsentSettings { get { return _userConsentService.Settings; } }

        /// <summary>
        /// Command to opt out from analytics.
        /// </summary>
        public ICommand OptOutFromAnalyticsCommand { get { return _userConsentService.OptOutFromAnalyticsCommand; } }

        /// <summary>
        /// Command to opt in to analytics.
        /// </summary>
        public ICommand OptInToAnalyticsCommand { get { return _userConsentService.OptInToAnalyticsCommand; } }

        /// <summary>
        /// Command to accept the privacy policy.
        /// </summary>
        public ICommand AcceptPrivacyPolicyCommand { get { return _userConsentService.AcceptPrivacyPolicyCommand; } }
    }
}
