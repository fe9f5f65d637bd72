using System.ComponentModel;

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
    public interface IUserConsentSettings : INotifyPropertyChanged
    {
        bool OptOut { get; }

        bool HasUserAcceptedPrivacyPolicy { get; }
    }
}
