/*
 * Shared Bluetooth constants: the serial port profile UUID for RFCOMM connections, a 15-second
 * bonding timeout and a 10-second profile connection timeout. TryConnectProfileAsync uses the last
 * one to limit its wait for a connection-state broadcast. Each value is created once and every
 * read returns that same instance.
 */
using Java.Util;
using System;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
  public static class ConnectionParametersInternal
  {
    // See http://developer.android.com/reference/java/util/UUID.html#fromString%28java.lang.String%29
    public static UUID SppUuid { get { return SppUuidBackingField; } }
    private static readonly UUID SppUuidBackingField = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");

    public static TimeSpan BondingTimeout { get { return BondingTimeoutBackingField; } }
    private static readonly TimeSpan BondingTimeoutBackingField = TimeSpan.FromSeconds(15);
    public static TimeSpan ProfileConnectionTimeout { get { return ProfileConnectionTimeoutBackingField; } }
    private static readonly TimeSpan ProfileConnectionTimeoutBackingField = TimeSpan.FromSeconds(10);
  }
}
