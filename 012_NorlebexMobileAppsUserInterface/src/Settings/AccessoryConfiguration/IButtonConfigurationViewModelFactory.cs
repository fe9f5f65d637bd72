using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    using System.Runtime.Serialization;
    using Model.Common.Serialization;

    /// <summary>
    /// These attributes apply on every platform here, not only under the iOS and Android symbols.
    /// </summary>
    [DataContractAttribute]
    [ForwardDeclaredType]
    public interface IButtonConfigurationViewModelFactory
    {
        DialingOptionsViewModel CreateDialingOptionsViewModel(StreamerButton[] buttons);

        DuringCallOptionsViewModel CreateDuringCallOptionsViewModel(StreamerButton[] buttons);
    }
}
