namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Represents the possible phone call actions.
    /// </summary>
    public enum PhoneCallAction
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0, 

        /// <summary>
        /// Accepts the current call.
        /// </summary>
        Accept, 

        /// <summary>
        /// Rejects the current call.
        /// </summary>
        Reject, 

        /// <summary>
        /// Hangs up the current call.
        /// </summary>
        HangUp, 

        /// <summary>
        /// Hold the current call.
        /// </summary>
        Hold, 

        /// <summary>
        /// Transfers the call to the headset.
        /// </summary>
        Transfer, 

        /// <summary>
        /// Activates voice dial.
        /// </summary>
        VoiceDial, 

        /// <summary>
        /// Activates the redial of the last number.
        /// </summary>
        Redial, 

        /// <summary>
        /// Calls the predefined number.
        /// </summary>
        CallPredefinedNo
    }
}
