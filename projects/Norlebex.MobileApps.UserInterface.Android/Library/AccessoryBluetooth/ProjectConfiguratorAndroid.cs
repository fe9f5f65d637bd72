/*
 * Registers the Android Bluetooth implementations as singletons in the IoC container. After the
 * container is built, it reads the allowed device names from the streamer product info provider,
 * creates the discovery background task with them and the Android Context, and registers that task
 * as a ready instance.
 */
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;
using Norlebex.MobileApps.ProductCatalog.StreamerManagement;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
  public sealed class ProjectConfiguratorAndroid : ContainerConfigurator
  {
    public override void Configure(IContainerRegistration containerRegistration)
    {
      // BluetoothService is registered under four service interfaces in one call.
      containerRegistration.RegisterSingleton<IBluetoothDiscoveryService, IDevicePairing, IClientDeviceStreamFactory, IPriorityService, BluetoothService>();
      containerRegistration.RegisterSingleton<IDiscoveryService, BluetoothDiscoveryService>();
      // Both are singletons, so the connection manager subscribes to the same listener instance
      // that it passes to Android for proxy callbacks.
      containerRegistration.RegisterSingleton<IBluetoothProfileServiceListener, BluetoothProfileServiceListener>();
      containerRegistration.RegisterSingleton<IBluetoothProfileConnectionManager, BluetoothProfileConnectionManager>();
      // BluetoothStateMonitor starts monitoring in its constructor, so listening begins when it is
      // first resolved.
      containerRegistration.RegisterSingleton<IConnectivityMonitor, BluetoothStateMonitor>();
    }
    public override void PostConfigureRegistration(IContainer container, IContainerRegistration containerRegistration)
    {
      // Runs after configuration because it has to resolve the product info provider and the
      // Context from the built container.
      RegisterAllowedDevices(container, containerRegistration);
    }

    private void RegisterAllowedDevices(IContainer container, IContainerRegistration containerRegistration)
    {
      var streamerInfoProvider = container.Resolve<IStreamerProductInfoProvider>();
      var allowedDevices = streamerInfoProvider.GetAllowedDeviceNames();
      // The constructor throws when there is no Bluetooth adapter, so this step fails on devices
      // without Bluetooth; the name sequence is enumerated again for each found broadcast.
      var discoverDevicesBackgroundTask = new DiscoverDevicesBackgroundTask(container.Resolve<Android.Content.Context>(), allowedDevices);
      containerRegistration.RegisterSingletonInstance<IDiscoverDevicesBackgroundTask>(discoverDevicesBackgroundTask);
    }
  }
}
