/*
 * Maps each infrastructure interface to its Android class through RegisterSingleton. The
 * visibility monitor is the one exception: the existing ApplicationVisibilityProvider.Instance
 * object, read when Configure runs, is registered instead of a type to construct.
 */
using Norlebex.MobileApps.Core.App;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Infrastructure.Environment;
using Norlebex.MobileApps.Infrastructure.Network;
using Norlebex.MobileApps.Infrastructure.Storage;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.Infrastructure
{
    /// <summary>
    /// Registers the Android implementations of the infrastructure services.
    /// </summary>
    public sealed class ProjectConfiguratorAndroid : ContainerConfigurator
    {
        public override void Configure(IContainerRegistration containerRegistration)
        {
            containerRegistration.RegisterSingleton<IMainThreadDispatcher, DeviceMainThreadDispatcher>();
            // StorageService takes an Android Context in its constructor, so the container must be
            // able to supply one.
            containerRegistration.RegisterSingleton<IStorageService, StorageService>();
            containerRegistration.RegisterSingleton<IApplicationEnvironment, ApplicationEnvironment>();
            containerRegistration.RegisterSingletonInstance<IApplicationVisibilityMonitor>(ApplicationVisibilityProvider.Instance);
            containerRegistration.RegisterSingleton<INetworkConnectivityInfo, NetworkConnectivityInfo>();
            containerRegistration.RegisterSingleton<IHttpClientFactory, HttpClientFactory>();
        }
    }
}
