/*
 * Outcome of a user action; the default zero value means Failure.
 */
namespace Norlebex.MobileApps.Model.CommunicationProvider
{
    public enum UserActionStatus
    {
        Failure = 0,
        Success
    }
}
