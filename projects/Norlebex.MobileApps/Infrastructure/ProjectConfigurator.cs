/*
 * Registers the infrastructure services with the IoC container, binding each interface to a single
 * shared implementation through RegisterSingleton.
 */
namespace Norlebex.MobileApps.Infrastructure
{
    using Norlebex.MobileApps.Infrastructure.Localization;
    using Norlebex.MobileApps.FittingSerialization.Core.RcAppBlob;
    using Norlebex.MobileApps.Core.Presentation.Localization;
    using Norlebex.MobileApps.Infrastructure.Serialization;
    using Norlebex.MobileApps.Infrastructure.Resources;
    using Norlebex.MobileApps.Library.IoC;
    using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        public ProjectConfigurator()
        {
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IEnumLocalizationKeyProvider, EnumLocalizationKeyProvider>();
            containerRegistration.RegisterSingleton<IResourceManager, ResourceManager>();
            // The SerializationService constructor takes an IRcAppBlobSerializer, and the next
            // line binds that interface.
            containerRegistration.RegisterSingleton<ISerializationService, SerializationService>();
            containerRegistration.RegisterSingleton<IRcAppBlobSerializer, RcAppBlobSerializer>();
            // Device discovery is served by the Bluetooth implementation in the WapLinkPlus
            // namespace.
            containerRegistration.RegisterSingleton<IDiscoveryService, WapLinkPlus.Bluetooth.BluetoothDiscoveryService>();
        }
    }
}
