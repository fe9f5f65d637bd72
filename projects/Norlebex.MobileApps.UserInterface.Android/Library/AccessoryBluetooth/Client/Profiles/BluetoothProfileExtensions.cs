/*
 * Adds a Connect extension to IBluetoothProfile that calls the Java method named "connect" on the
 * profile through Java reflection. The profile must be a Java.Lang.Object. A device that is
 * already connected or connecting gets no call and a false result. Otherwise the first method of
 * that name on the Java class is invoked with the device, and its boolean result is returned.
 * Errors during lookup or invocation are logged and also give false.
 */
using Android.Bluetooth;
using Java.Lang.Reflect;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using System;
using System.Linq;
using System.Reflection;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
  public static class BluetoothProfileExtensions
  {
    private const string HiddenConnectMethodName = "connect";

    public static bool Connect(this IBluetoothProfile profile, BluetoothDevice device)
    {
      Guard.ArgumentNotNull(profile, "profile");
      Guard.ArgumentNotNull(device, "device");

      var javaObject = profile as Java.Lang.Object;
      if (javaObject == null)
      {
        throw new ArgumentException("The profile must inherit from '{0}'.", typeof(Java.Lang.Object).FullName);
      }

      // False from here looks the same to callers as a failed call, so TryConnectProfileAsync
      // returns false for an already connected device too.
      if (!IsConnectionNeeded(profile, device))
      {
        return false;
      }

      return InvokeHiddenConnectMethod(profile, device);
    }

    private static bool IsConnectionNeeded(IBluetoothProfile profile, BluetoothDevice device)
    {
      if (profile.GetConnectionState(device) == ProfileState.Connected ||
          profile.GetConnectionState(device) == ProfileState.Connecting)
      {
        LogService.Log(profile, LogSeverity.Error, "Device is already connected or is connecting to profile '{0}'.", profile.GetType().Name);
        return false;
      }
      return true;
    }

    private static bool InvokeHiddenConnectMethod(IBluetoothProfile profile, BluetoothDevice device)
    {
      var profileName = profile.GetType().Name;
      try
      {
        var javaObject = (Java.Lang.Object)profile;
        // The first method named "connect" is taken; if the class has several such overloads, the
        // order of GetMethods decides which one is invoked with the single device argument.
        Method connectMethod = javaObject.Class.GetMethods().FirstOrDefault(m => m.Name == HiddenConnectMethodName);
        if (connectMethod == null)
        {
          LogService.Log(javaObject, LogSeverity.Error, "Could not locate the '{0}' method on profile '{1}'.", HiddenConnectMethodName, profileName);
          return false;
        }

        // A result that cannot be cast to bool throws into the catch below and gives false.
        var connectResult = (bool)connectMethod.Invoke(javaObject, device);
        LogService.Log(javaObject, LogSeverity.Information, "Connect on profile '{0}' return '{1}'.", profileName, connectResult);
        return connectResult;
      }
      catch (Exception)
      {
        LogService.Log(profile, LogSeverity.Error, "Failed to invoke the '{0}' method on profile '{1}'.", HiddenConnectMethodName, profileName);
        return false;
      }
    }
  }
}
