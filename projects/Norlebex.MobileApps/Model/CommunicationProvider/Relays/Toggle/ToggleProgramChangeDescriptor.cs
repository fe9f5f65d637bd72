/*
 * Pairs an action side with a program toggle identifier, both fixed by the constructor and exposed
 * through read-only properties to satisfy IToggleProgramChangeDescriptor.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle
{
    public sealed class ToggleProgramChangeDescriptor : IToggleProgramChangeDescriptor
    {
        private readonly ActionSide _actionSide;
        private readonly ProgramToggleId _programToggleId;

        /// <summary>
        /// Both values are stored exactly as given, with no null, range or definition check.
        /// </summary>
        public ToggleProgramChangeDescriptor(ActionSide actionSide, ProgramToggleId programToggleId)
        {
            _actionSide = actionSide;
            _programToggleId = programToggleId;
        }

        public ActionSide ActionSide
        {
            get { return _actionSide; }
        }

        public ProgramToggleId ProgramToggleId
        {
            get { return _programToggleId; }
        }
    }
}
