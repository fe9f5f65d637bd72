/*
 * Adds a Connect extension method for Android Bluetooth profile proxies that starts a connection
 * by calling the profile's Java "connect" method through Java reflection. Connect first checks its
 * arguments and that the profile is a Java object. It then asks IsConnectionNeeded, and because of
 * the && it calls InvokeHiddenConnectMethod only when that returns true. Apart from the argument
 * checks, failures are logged and reported as false rather than thrown.
 */
using System;
using System.Linq;
using System.Reflection;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Android.Bluetooth;
using Java.Lang.Reflect;
using Object = Java.Lang.Object;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client.Profiles
{
    public static class BluetoothProfileExtensions
    {
        /// <summary>
        /// Methods are matched by this name alone, so the first public method with this name is
        /// used whatever its parameters.
        /// </summary>
        private const string HiddenConnectMethodName = "connect";

        public static bool Connect(this IBluetoothProfile profile, BluetoothDevice device)
        {
            // Check data.
            Guard.ArgumentNotNull(profile, nameof(profile));
            Guard.ArgumentNotNull(device, nameof(device));

            // Check if profile is Java object.
            Object profileAsJavaObject = profile as Object;
            // Required because the reflection below works on the profile's Java class, which only
            // a Java object provides.
            if (profileAsJavaObject == null)
                throw new ArgumentException("The profile must inherit from '{0}'.", typeof(Object).FullName);

            // Call 'connect' method
            return IsConnectionNeeded(profile, device) && InvokeHiddenConnectMethod(profile, device);
        }

        /// <summary>
        /// Returns false, with a log entry, when the device is already Connected or Connecting, so
        /// Connect then returns false without invoking anything.
        /// </summary>
        private static bool IsConnectionNeeded(IBluetoothProfile profile, BluetoothDevice device)
        {
            if (profile.GetConnectionState(device) == ProfileState.Connected || profile.GetConnectionState(device) == ProfileState.Connecting)
            {
                LogService.Log(profile, LogSeverity.Error, "Device is already connected or is connecting to profile '{0}'.", profile.GetType().Name);
                return false;
            }
            return true;
        }

        /// <remarks>
        /// This method calls the hidden method 'connect' using reflection. The method is annotated
        /// with the '@hide' attribute and this is why it is not public.
        /// </remarks>
        private static bool InvokeHiddenConnectMethod(IBluetoothProfile profile, BluetoothDevice device)
        {
            // Get type
            string profileTypeName = profile.GetType().Name;

            // Get method
            try
            {
                Object javaProfile = (Object)profile;

                // GetMethods on the runtime Java class lists its public methods, inherited ones
                // included.
                Method connectMethod = javaProfile.Class.GetMethods().FirstOrDefault(m => m.Name == HiddenConnectMethodName);
                if (connectMethod == null)
                {
                    LogService.Log(javaProfile, LogSeverity.Error, "Could not locate the '{0}' method on profile '{1}'.", HiddenConnectMethodName, profileTypeName);
                    return false;
                }

                // The device is the single argument, and the Java result is converted to bool.
                bool success = (bool)connectMethod.Invoke(javaProfile, device);
                LogService.Log(javaProfile, LogSeverity.Verbose, "Connect on profile '{0}' return '{1}'.", profileTypeName, success);
                return success;
            }
            catch (Exception)
            {
                // Any exception from the lookup, the invocation or the conversion ends here and is
                // reported as false.
                LogService.Log(profile, LogSeverity.Error, "Failed to invoke the '{0}' method on profile '{1}'.", HiddenConnectMethodName, profileTypeName);
                return false;
            }
        }
    }
}
