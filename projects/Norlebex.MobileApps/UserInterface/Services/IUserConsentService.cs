using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Model.Common.Serialization;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Settings;


namespace Norlebex.MobileApps.UserInterface.Services
{
#if __IOS__ || __ANDROID__
    using System.Runtime.Serialization;
    using Norlebex.MobileApps.Model.Common.Serialization;
#endif

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public interface IUserConsentService : ISettingsService<IUserConsentSettings>
    {
        ICommand OptOutFromAnalyticsCommand { get; }

        ICommand OptInToAnalyticsCommand { get; }

        ICommand AcceptPrivacyPolicyCommand { get; }
    }
}
