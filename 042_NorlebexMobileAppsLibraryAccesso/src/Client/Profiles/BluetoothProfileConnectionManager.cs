/*
 * Connects a Bluetooth device to the A2DP or Headset profile through Android profile proxies. The
 * constructor subscribes to the shared listener's proxy events and asks the default adapter for
 * one proxy per descriptor. Proxies arrive later through OnProxyConnected and are kept by profile
 * type until OnProxyDisconnected removes them. TryConnectProfileAsync looks up the kept proxy,
 * listens for that profile's connection-state broadcast, calls Connect, waits for one broadcast or
 * the timeout, and then decides from the proxy's list of connected devices.
 * SupportedProfileProxies exposes only the descriptors whose proxy is held at the moment of
 * enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Content;
using System.Threading;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
  public sealed class BluetoothProfileConnectionManager : IBluetoothProfileConnectionManager
  {
    private readonly IBluetoothProfileServiceListener _bluetoothProfileServiceListener;
    private readonly Context _context;
    /// <summary>
    /// Filled and emptied from the listener callbacks; at most one proxy per profile type is held,
    /// and a later proxy replaces an earlier one.
    /// </summary>
    private readonly Dictionary<ProfileType, IBluetoothProfile> _capturedProfiles = new Dictionary<ProfileType, IBluetoothProfile>();
    /// <summary>
    /// GetCapturedProfileProxy uses Contains on this array, and BluetoothProfileDescriptor does not
    /// override Equals, so callers must pass these very instances, as SupportedProfileProxies
    /// returns them.
    /// </summary>
    private readonly IBluetoothProfileDescriptor[] _profilesToConnect = {    
      new BluetoothProfileDescriptor(ProfileType.A2dp, "android.bluetooth.a2dp.profile.action.CONNECTION_STATE_CHANGED"), 
      new BluetoothProfileDescriptor(ProfileType.Headset, "android.bluetooth.headset.profile.action.CONNECTION_STATE_CHANGED"),
    };
    
    public BluetoothProfileConnectionManager(Context context, IBluetoothProfileServiceListener bluetoothProfileServiceListener)
    {
      _context = Guard.ArgumentNotNull(context, "context");
      _bluetoothProfileServiceListener = Guard.ArgumentNotNull(bluetoothProfileServiceListener, nameof(bluetoothProfileServiceListener));
      // Proxies are delivered asynchronously, so right after construction the dictionary may still
      // be empty and connect attempts return false until OnProxyConnected has run.
      ListenForProfileProxies();
    }

    public async Task<bool> TryConnectProfileAsync(IBluetoothProfileDescriptor profileDescriptor, BluetoothDevice device)
    {
       var profile = GetCapturedProfileProxy(profileDescriptor);
      if (profile == null)
        return false;

      // The source is registered before Connect so that a state broadcast sent in response to the
      // call cannot be missed.
      using (var intentSource = new BroadcastIntentSource(global::Android.App.Application.Context, profileDescriptor.ConnectionChangedIntent)) {
        // False here covers both a device that is already connected or connecting and a failed
        // reflective call; in both cases there is no wait.
        if (!profile.Connect(device)) {
          return false;
        }
        using (var cancellationTokenSource = new CancellationTokenSource(ConnectionParametersInternal.ProfileConnectionTimeout)) {
          var isProfileConnectWithTimeout = false;
          try {
            // The flag is set only when the token fires and is used only in the log message, to
            // show whether the wait ended by timeout.
            cancellationTokenSource.Token.Register(() => isProfileConnectWithTimeout = true);
            // Any connection-state broadcast for this profile ends the wait, including one for
            // another device or an intermediate state, so the check below decides the result; an
            // exception from the wait is logged by the catch and gives false.
            var responseIntent = await intentSource.WaitForIntentAsync(cancellationTokenSource.Token);
            if (!profile.GetConnectedDevices().Any(x => x.Equals(device)))
            {
              LogService.Log(this, LogSeverity.Error, $"Profile '{profileDescriptor.ProfileType}' for device '{device.Address}' is not connected. Is the device paired correctly? Timeout: {isProfileConnectWithTimeout}");
              return false;
            }

            LogService.Log(this, LogSeverity.Information, $"Profile '{profileDescriptor.ProfileType}' for device '{device.Address}' is now connected.");
            return true;
          }
          catch (Exception ex)
          {
            LogService.Log(this, LogSeverity.Error, $"Failed to connect profile '{profileDescriptor.ProfileType}' for device '{device.Address}'. Exception: {ex}");
            return false;
          }
        }
      }
    }

    /// <summary>
    /// Evaluated lazily against the dictionary at each enumeration and keeps the array order, A2DP
    /// before Headset.
    /// </summary>
    public IEnumerable<IBluetoothProfileDescriptor> SupportedProfileProxies => _profilesToConnect.Where(p=> _capturedProfiles.Keys.Contains(p.ProfileType));

    private void OnProxyConnected(object sender, EventArgs<BluetoothProfileProxy> e)
    {
      _capturedProfiles[e.Data.ProfileType] = e.Data.BluetoothProfile;
    }

    private void OnProxyDisconnected(object sender, EventArgs<ProfileType> e)
    {
      // Removing a type that was never captured has no effect.
      _capturedProfiles.Remove(e.Data);
    }   

    private void ListenForProfileProxies()
    {
      _bluetoothProfileServiceListener.ProxyIsConnected += OnProxyConnected;
      _bluetoothProfileServiceListener.ProxyIsDisconnected += OnProxyDisconnected;
      
      // Without an adapter the events stay subscribed but no proxy is ever requested, so every
      // later connect attempt returns false.
      var adapter = BluetoothAdapter.DefaultAdapter;
      if (adapter == null)
      {
        return;
      }
      foreach (var profileToConnect in _profilesToConnect)
      {
        // The cast requires the registered listener to also implement the Android interface;
        // BluetoothProfileServiceListener does, and any other implementation throws
        // InvalidCastException here.
        if (adapter.GetProfileProxy(_context, (global::Android.Bluetooth.IBluetoothProfileServiceListener)_bluetoothProfileServiceListener, profileToConnect.ProfileType))
        {
          LogService.Log(this, LogSeverity.Information, "Successfully requested profile proxy for '{0}'.", profileToConnect);
          continue;
        }
        LogService.Log(this, LogSeverity.Error, "Failed in request of profile proxy for '{0}'.", profileToConnect);
      }
    }

    private IBluetoothProfile GetCapturedProfileProxy(IBluetoothProfileDescriptor profileDescriptor)
    {
      if (!_profilesToConnect.Contains(profileDescriptor))
      {
        LogService.Log(this, LogSeverity.Error, "Unknown profile descriptor.");
        return null;
      }
      if (!_capturedProfiles.ContainsKey(profileDescriptor.ProfileType))
      {
        LogService.Log(this, LogSeverity.Error, "Profile for '{0}' is not currently available.", profileDescriptor.ProfileType);
        return null;
      }
      return _capturedProfiles[profileDescriptor.ProfileType];
    }
  }
}
