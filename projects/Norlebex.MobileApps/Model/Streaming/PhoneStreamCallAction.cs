/*
 * Call actions numbered 0 to 8, where AcceptCall equals Accept (1).
 */
namespace Norlebex.MobileApps.Model.Streaming
{
    public enum PhoneStreamCallAction
    {
        Unknown,
        Accept,
        Reject,
        HangUp,
        Hold,
        Transfer,
        VoiceDial,
        Redial,
        CallPredefinedNo,
        AcceptCall = Accept,
        /// <summary>
        /// Pause shares 5 with Transfer, so a switch cannot tell them apart.
        /// </summary>
        Pause = Transfer
    }
}
