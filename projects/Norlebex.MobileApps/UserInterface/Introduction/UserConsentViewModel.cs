using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Introduction
{
#if __IOS__ || __ANDROID__
    using System.Runtime.Serialization;
    using Norlebex.MobileApps.Model.Common.Serialization;
#endif

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public sealed class UserConsentViewModel : ViewModelBase
    {
        #region fields
        private readonly ITranslationManager _translationManager;
        private readonly IUserConsentService _userConsentService;
        #endregion

        #region construction and destruction

        public UserConsentViewModel(IUserConsentService userConsentService, ITranslationManager translationManager)
        {
            _userConsentService = Guard.ArgumentNotNull(userConsentService, "userConsentService");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        #endregion

        #region public properties
        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public IUserConsentSettings UserConsentSettings
        {
            get { return _userConsentService.Settings; }
        }

        public ICommand OptOutFromAnalyticsCommand
        {
            get { return _userConsentService.OptOutFromAnalyticsCommand; }
        }

        public ICommand OptInToAnalyticsCommand
        {
            get { return _userConsentService.OptInToAnalyticsCommand; }
        }

        public ICommand AcceptPrivacyPolicyCommand
        {
            get { return _userConsentService.AcceptPrivacyPolicyCommand; }
        }
        #endregion
    }
}
