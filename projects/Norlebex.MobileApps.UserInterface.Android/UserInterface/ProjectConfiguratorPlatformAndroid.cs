/*
 * Registers the Android dialog, language and link services as singletons in the IoC container.
 * DialogService is registered under both IDialogService and IActivityDialogService.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.UserInterface.Localization;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface
{
    public sealed class ProjectConfiguratorPlatformAndroid : ContainerConfigurator
    {
        public ProjectConfiguratorPlatformAndroid()
        {    
        }

        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IDialogService, IActivityDialogService, DialogService>();
            containerRegistration.RegisterSingleton<ILanguageProvider, Localization.LanguageProvider>();
            containerRegistration.RegisterSingleton<ILinkService, LinkService>();
        }
    }
}
