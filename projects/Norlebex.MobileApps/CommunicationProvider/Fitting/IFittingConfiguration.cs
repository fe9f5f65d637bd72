/*
 * Holds settings that apply to the whole fitting: the HiAssignmentType and a nullable MasterSide,
 * so a configuration can report that there is no master side.
 */
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting
{
    public interface IFittingConfiguration
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        HiAssignmentType HiAssignmentType { get; }


        Side? MasterSide { get; }
        #endregion
    }
}
