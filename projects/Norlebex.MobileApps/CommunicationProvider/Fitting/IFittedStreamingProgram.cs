/*
 * Describes a streaming program from fitting data: how the program may be accessed, given by
 * StreamingProgramAccessType, and the IHiFeature entries attached to it.
 */
using System.Collections.Generic;

using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting
{
    public interface IFittedStreamingProgram
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        StreamingProgramAccessType StreamingProgramAccessType { get; }


        IEnumerable<IHiFeature> HiFeatures { get; }
        #endregion
    }
}
