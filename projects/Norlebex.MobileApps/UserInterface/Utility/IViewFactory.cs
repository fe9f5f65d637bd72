using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Utility
{
#if __IOS__ || __ANDROID__
    using System.Runtime.Serialization;
    using Norlebex.MobileApps.Model.Common.Serialization;
#endif

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public enum ViewType
    {
        ConnectionLostBanner,
        NotFittedBanner,
        InvalidFittingBanner,
        ApplicationUpgradeRequired,
        StreamerDisabledBanner,
        StreamerLowBatteryBanner,
        StreamerVeryLowBatteryBanner,
        ZoomPositionDialog,
        UserConsent
    }

#if __IOS__ || __ANDROID__
    [DataContractAttribute]
    [ForwardDeclaredType]
#endif
    public interface IViewFactory
    {
        IViewContainer CreateView(ViewType viewType);

        IViewContainer CreateStreamerBatteryStatusView(ViewType viewType, string productName);
    }
}
