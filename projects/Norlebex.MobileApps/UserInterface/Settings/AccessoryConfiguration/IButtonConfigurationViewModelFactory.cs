using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    using System.Runtime.Serialization;
    using Model.Common.Serialization;

    /// <summary>
    /// ForwardDeclaredType applies on every platform here; DataContract only under the iOS and Android symbols.
    /// </summary>
#if __IOS__ || __ANDROID__
    [DataContractAttribute]
#endif
    [ForwardDeclaredType]
    public interface IButtonConfigurationViewModelFactory
    {
        DialingOptionsViewModel CreateDialingOptionsViewModel(StreamerButton[] buttons);

        DuringCallOptionsViewModel CreateDuringCallOptionsViewModel(StreamerButton[] buttons);
    }
}
