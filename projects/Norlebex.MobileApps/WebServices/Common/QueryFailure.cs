/*
 * Reasons given when a query fails; NetworkUnreachable is 0, the default.
 */
namespace Norlebex.MobileApps.WebServices.Common
{
    public enum QueryFailure
    {
        NetworkUnreachable,
        ServerNotAnswering
    }
}
