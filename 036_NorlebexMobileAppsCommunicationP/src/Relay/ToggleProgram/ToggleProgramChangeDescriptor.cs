using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
    /// <summary>
    /// Implementation of <see cref="IToggleProgramChangeDescriptor"/>.
    /// </summary>
    public sealed class ToggleProgramChangeDescriptor : IToggleProgramChangeDescriptor
    {
        /// <summary>
        /// Both fields are set once in the constructor and never change, so a descriptor can be
        /// shared freely after creation.
        /// </summary>
        private readonly ActionSide _actionSide;
        private readonly ProgramToggleId _programToggleId;

        /// <summary>
        /// Initializes a new instance of the ToggleProgramChangeDescriptor class.
        /// </summary>
        /// <param name="actionSide"></param>
        /// <param name="programToggleId"></param>
        public ToggleProgramChangeDescriptor(ActionSide actionSide, ProgramToggleId programToggleId)
        {
            _actionSide = actionSide;
            // No validation is done here; ProgramToggleId.None or any other enum value is stored
            // as given.
            _programToggleId = programToggleId;
        }

        /// <summary>
        /// Gets the side on the Streamer device that was toggled.
        /// </summary>
        public ActionSide ActionSide
        {
            get { return _actionSide; }
        }

        /// <summary>
        /// Gets the Toggle Program Id of the intended toggle.
        /// This is an ad-hoc list of unsequentially organized toggle programs:
        /// 2 Induction Loop
        /// 3 Mute
        /// 4 Streaming
        /// 5 HiRes
        /// 6 Room 1
        /// 7 Room 2
        /// 8 Room 3
        /// 9 Ultra Focus
        /// 10 All Around
        /// 11 Wide Focus
        /// 12 Narrow Focus
        /// 13 Multi Mic
        /// 14 Strong Wind Noise Reduction
        /// 15 Focus Me
        /// 16 Surround Focus
        /// 17 Speech
        /// 18 Music
        /// 19 Noise
        /// 20 Tv+
        /// </summary>
        public ProgramToggleId ProgramToggleId
        {
            // The numbers listed above are the ProgramToggleId values; they start at 2 and are not
            // in the order the converters handle them, so code must compare by name rather than
            // rely on position or contiguity.
            get { return _programToggleId; }
        }
    }
}
