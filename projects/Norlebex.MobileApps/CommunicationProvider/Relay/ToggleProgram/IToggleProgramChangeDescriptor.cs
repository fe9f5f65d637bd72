/*
 * Payload of ToggleProgramChanged, holding the ProgramToggleId and the ActionSide it applies to.
 * These are the same types the toggle control relay takes as arguments.
 */
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram
{
    public interface IToggleProgramChangeDescriptor
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        ActionSide ActionSide { get; }


        ProgramToggleId ProgramToggleId { get; }
        #endregion
    }
}
