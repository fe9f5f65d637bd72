/*
 * An immutable pair of an action side and a program toggle id, exposed through
 * IToggleProgramChangeDescriptor. Both values are set once in the constructor and only read
 * afterwards.
 */
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
    public sealed class ToggleProgramChangeDescriptor : IToggleProgramChangeDescriptor
    {
        private readonly ActionSide _actionSide;
        private readonly ProgramToggleId _programToggleId;
        /// <summary>
        /// Nothing is checked here, so any enum value, including ProgramToggleId.None, is stored
        /// exactly as given.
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
