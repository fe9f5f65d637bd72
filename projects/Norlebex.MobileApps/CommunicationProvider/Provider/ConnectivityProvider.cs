using System;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.IoC;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="IConnectivityProvider"/>
  public sealed class ConnectivityProvider : IConnectivityProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="discovery"><see cref="IDiscovery"/></param>
    /// <param name="deviceConnection"><see cref="IDeviceConnection"/></param>
    /// <param name="deviceDescriptorProvider"><see cref="IDeviceDescriptorProvider"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public ConnectivityProvider(
      IDiscovery discovery,
      IDeviceConnection deviceConnection,
      IDeviceDescriptorProvider deviceDescriptorProvider)
    {
      // All three dependencies are required and held for the object's lifetime.
      _discovery = discovery.ArgumentNotNull("discovery");
      _deviceConnection = deviceConnection.ArgumentNotNull("deviceConnection");
      _deviceDescriptorProvider = deviceDescriptorProvider.ArgumentNotNull("deviceDescriptorProvider");
    }

    #region Discovery

    /// <summary>
    /// The internal backing field for the discovery provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IDiscovery _discovery;

    /// <inheritdoc />
    public IDiscovery Discovery
    {
      // Always returns the discovery instance given to the constructor, which is never null.
      get { return _discovery; }
    }

    #endregion Discovery

    #region DeviceConnection

    /// <summary>
    /// The internal backing field for the device connection provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IDeviceConnection _deviceConnection;

    /// <inheritdoc />
    public IDeviceConnection DeviceConnection
    {
      // Always returns the device connection given to the constructor, which is never null.
      get { return _deviceConnection; }
    }

    #endregion DeviceConnection

    #region DeviceDescriptorProvider

    /// <summary>
    /// The internal backing field for the device descriptor provider.
    /// Initialize in constructor.
    /// </summary>
    private readonly IDeviceDescriptorProvider _deviceDescriptorProvider;

    /// <inheritdoc />
    public IDeviceDescriptorProvider DeviceDescriptorProvider
    {
      // Always returns the descriptor provider given to the constructor, which is never null.
      get { return _deviceDescriptorProvider; }
    }

    #endregion DeviceDescriptorProvider
  }
}
