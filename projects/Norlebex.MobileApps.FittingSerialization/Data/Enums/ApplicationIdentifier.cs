/*
 * Names the three client applications that share this serialized fitting format.
 */
namespace Norlebex.MobileApps.FittingSerialization.Data.Enums
{
    public enum ApplicationIdentifier
    {
        MobileApp,
        RemoteApp,
        RetailApp
    }
}
