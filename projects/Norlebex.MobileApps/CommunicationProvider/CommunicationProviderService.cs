using System;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider
{
  /// <inheritdoc cref="ICommunicationProviderService"/>
  public sealed class CommunicationProviderService : ICommunicationProviderService
  {
    /// <summary>
    /// The device connection service of the communication provider.
    /// </summary>
    private readonly IDeviceConnection _deviceConnection;

    /// <summary>
    /// The device descriptor provider of the communication provider.
    /// </summary>
    private readonly IDeviceDescriptorProvider _deviceDescriptorProvider;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="deviceConnection"><see cref="IDeviceConnection"/></param>
    /// <param name="deviceDescriptorProvider"><see cref="IDeviceDescriptorProvider"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public CommunicationProviderService(
      IDeviceConnection deviceConnection,
      IDeviceDescriptorProvider deviceDescriptorProvider)
    {
      _deviceConnection = deviceConnection.ArgumentNotNull("deviceConnection");
      _deviceDescriptorProvider = deviceDescriptorProvider.ArgumentNotNull("deviceDescriptorProvider");
    }

    #region ICommunicationProviderService

    /// <inheritdoc />
    /// <remarks>Automatically connects to one of the previously connected devices.</remarks> 
    public void Start()
    {
      // Attempt to connect to a previously connected device.
      var device = _deviceDescriptorProvider.PreviouslyConnectedDevices.FirstOrDefault();
      // With no previously connected device, Start connects nothing but still marks the service
      // active.
      if (device != null)
      {
        // Only connects if the device is within range.
        if (_deviceConnection.CanConnect(device))
        {
          // Only the first previously connected device is tried; there is no fallback to later
          // ones.
          _deviceConnection.Connect(device);
        }
      }

      // Set whether or not a connection was made, so active means started, not connected.
      _isActive = true;
    }

    /// <inheritdoc />
    /// <remarks>No devices are connected any more.</remarks> 
    public void Stop()
    {
      // Disconnect is called even if Start never connected a device.
      _deviceConnection.Disconnect();
      // The flag is cleared only after Disconnect returns; if Disconnect throws, IsActive stays
      // true.
      _isActive = false;
    }

    /// <inheritdoc />
    public bool IsActive
    {
      get { return _isActive; }
    }

    #endregion

    #region Private members

    /// <summary>
    /// Internal state for whether the communication provider is active.
    /// </summary>
    private bool _isActive;

    #endregion
  }
}
