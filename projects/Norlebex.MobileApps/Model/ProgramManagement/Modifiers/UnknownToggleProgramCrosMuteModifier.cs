using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// This modifier toggles between default program(marked as user selected) and unknown program
    /// to change the mute state of CROS. 
    /// </summary>
    public sealed class UnknownToggleProgramCrosMuteModifier : CrosMuteModifier, IUnknownToggleProgramCrosMuteModifier
    {
        #region attributes

        /// <summary>
        /// Backing field of <see cref="NullInstance"/>
        /// </summary>
        private static readonly UnknownToggleProgramCrosMuteModifier NullInstanceBackingValue;
        #endregion
        #region constructors

        static UnknownToggleProgramCrosMuteModifier()
        {
            // Created once for the type, so every caller of NullInstance receives the same shared
            // object.
            NullInstanceBackingValue = new UnknownToggleProgramCrosMuteModifier();
        }

        /// <summary>
        /// Only the static constructor calls this; unlike the public constructor, it supplies no
        /// relay to the base.
        /// </summary>
        private UnknownToggleProgramCrosMuteModifier()
        {
        }

        public UnknownToggleProgramCrosMuteModifier(ICrosMuteRelay crosMuteRelay)
            :base(crosMuteRelay, true)
        {
        }

        #endregion

        public static UnknownToggleProgramCrosMuteModifier NullInstance
        {
            get
            {
                return NullInstanceBackingValue;
            }
        }
    }
}
