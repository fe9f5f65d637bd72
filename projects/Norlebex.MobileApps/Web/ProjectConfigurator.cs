/*
 * Registers the web layer's configuration serializer and provider, the support media client, and
 * the media-info and thumbnail operation builders and factories with the IoC container, each as a
 * singleton.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Web.Configuration;
using Norlebex.MobileApps.Web.Configuration.Serialization;
using Norlebex.MobileApps.Web.SupportMedia;

namespace Norlebex.MobileApps.Web
{
    public sealed class ProjectConfigurator : ContainerConfigurator
    {
        public ProjectConfigurator()
        {
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IWebServiceConfigurationSerializer, WebServiceConfigurationSerializer>();
            // As a singleton, the provider loads and validates its configuration in its
            // constructor for one shared instance, not once per consumer.
            containerRegistration.RegisterSingleton<IWebServiceConfigurationProvider, WebServiceConfigurationProvider>();

            containerRegistration.RegisterSingleton<IGetMediaInfoOperationFactory, GetMediaInfoOperationFactory>();
            containerRegistration.RegisterSingleton<IGetMediaInfoOperationBuilder, GetMediaInfoOperationBuilder>();
            containerRegistration.RegisterSingleton<ISupportMediaClient, SupportMediaClient>();
            containerRegistration.RegisterSingleton<IUpdateThumbnailImageDataOperationBuilder, UpdateThumbnailImageDataOperationBuilder>();
            containerRegistration.RegisterSingleton<IUpdateThumbnailImageDataOperationFactory, UpdateThumbnailImageDataOperationFactory>();
        }
    }
}
