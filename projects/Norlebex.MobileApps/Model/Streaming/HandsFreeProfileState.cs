/*
 * Hands-free profile states without aliases, numbered from Unknown (0) to Disconnected (14), so
 * every name has its own value.
 */
namespace Norlebex.MobileApps.Model.Streaming
{
    public enum HandsFreeProfileState
    {
        Unknown,
        NotApplicable,
        RingingIn,
        RingingOut,
        HsAudioActive,
        PhoneAudioActive,
        CallHold,
        Ringing3WC,
        Active3WC,
        Terminated3WC,
        DiallingNotPossible,
        DiallingActive,
        DiallingCancelled,
        Ignore,
        Disconnected
    }
}
