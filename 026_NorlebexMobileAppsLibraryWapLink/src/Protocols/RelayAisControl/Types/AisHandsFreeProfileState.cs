namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types
{
    /// <summary>
    /// Represents the state of the hands free profile..
    /// </summary>
    public enum AisHandsFreeProfileState
    {
        /// <summary>
        /// This is the default value.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// hp_state_not_applicable shall be used to indicate that some extra state might not be applicable to
        /// the device in focus. For example, this might be the case for a wired headset.
        /// </summary>
        NotApplicable,

        /// <summary>
        /// incoming link in: Ring is detected --> Go to the table and check 
        /// If the device is a headset that has an HF Unit should you do the following:
        /// - Open port
        /// - Establish audio
        /// - Send HF_Inband_ring and/or HF_NETWORK_ATTACHED and HF_HF_SIGNAL
        /// 
        /// If the device is headset that has an AG Unit should you do the following:
        /// - Open port
        /// - Transfer ring and other relevant events
        /// - NOTE: No audio transfer as long as the HS is not connected. 
        /// </summary>
        RingingIn,

        /// <summary>
        /// Should only be used by a phone and only include the following rules:
        /// - Send ring and base on ring, you will send
        ///   CIEV(4,2) 
        ///   then GROUP2 { +BSIR }
        ///   then GROUP1 if in band is active   
        /// </summary>
        RingingOut,

        /// <summary>
        /// CIEV(7,1):
        /// hp_state_hs_audio_active is set --> Go to the table and check
        /// Headset:
        /// - Open port
        /// - Transfer audio
        /// - Send CIEV(7,2) & HF_HF_SIGNAL, when HS release audio. 
        /// 
        /// Phone:
        /// - Transfer hs_audio_active (CIEV(7,1) event) --> Audio Visual Unit will take care of the rest of the state cycle if
        /// it has a driver implementation.
        /// </summary>
        HsAudioActive,

        /// <summary>
        /// This state should be used by non-phone media era devices (e.g. HF UNIT).The state will simply be set based on
        /// an incoming SCO acknowledge packet. It is not connected to BlueSoleil decline health states.
        /// </summary>
        PhoneAudioActive,

        /// <summary>
        /// Indicates that the AG has been put on hold.
        /// </summary>
        CallHold,

        /// <summary>
        /// Indicates that an incomig AG has been put on hold with another incoming phone call takes place.
        /// </summary>
        Ringing3WC,

        /// <summary>
        /// Indicates that an incomig AG has been put on hold with an outgoing phone call that has succeeded.
        /// </summary>
        Active3WC,

        /// <summary>
        /// Indicates that an incomig AG has been put on hold with an outgoing phone call that has been terminated.
        /// </summary>
        Terminated3WC,
        
        /// <summary>
        /// This state should be set if an AG has dialed a phone number that did not exist.
        /// The state should be triggered from the Device Support Framework event:
        /// 		
        /// hf_unit_dialling_invalid, (in this case, the state could be reset by the source).
        /// </summary>
        DiallingNotPossible,
        
        /// <summary>
        /// This state should be set if an AG has successfully added a number to the dial list.
        /// Note that the subsequent logic is described in the threewayCall state diagram.
        /// 
        /// This state should be set based on one of the hf_health_events.
        /// </summary>
        DiallingActive,

        /// <summary>
        /// This state should be set if the dailing is cancelled.
        /// The state should be triggered from the Device Support Framework event:
        /// hf_unit_dialling_cancelled.
        /// </summary>
        DiallingCancelled,
        
        /// <summary>
        /// This state should be set based on
        /// - an incoming SCO acknowledge packet (for other non-phone devices than HF UNIT or AG UNIT devices).
        /// - an incoming hf_acquire_audio event (for HF UNIT).
        /// - an incoming ag_acquire_audio event (for AG UNIT).
        /// </summary>
        Ignore, 
        
        /// <summary>
        /// This state should be set to indicate that a connected device has been disconnected.
        /// </summary>
        Disconnected,
    }
}
