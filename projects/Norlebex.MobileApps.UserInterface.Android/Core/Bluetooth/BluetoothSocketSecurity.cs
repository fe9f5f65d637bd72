/*
 * Names the two security modes a Bluetooth socket can be opened with.
 */
namespace Norlebex.MobileApps.Core.Bluetooth
{
    public enum BluetoothSocketSecurity
    {
        Secure,
        Insecure
    }
}
