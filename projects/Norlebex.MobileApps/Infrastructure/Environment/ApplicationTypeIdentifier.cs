/*
 * Tells which kind of application is running: the mobile, remote or retail app.
 */
namespace Norlebex.MobileApps.Infrastructure.Environment
{
    public enum ApplicationTypeIdentifier
    {
        MobileApp,
        RemoteApp,
        RetailApp
    }
}
