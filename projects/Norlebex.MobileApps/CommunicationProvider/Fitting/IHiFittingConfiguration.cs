/*
 * Describes the fitting of a single side: its toggle and streaming programs, its global features,
 * the device type string and version, and its PrivateLabel. IFittingProvider keeps one of these
 * per side, and Side names which side this one is.
 */
using System;
using System.Collections.Generic;

using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting
{
    public interface IHiFittingConfiguration
    {
        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        IEnumerable<IFittedToggleProgram> TogglePrograms { get; }


        IEnumerable<IFittedStreamingProgram> StreamingPrograms { get; }


        IEnumerable<IHiFeature> GlobalFeatures { get; }


        Side Side { get; }


        string HiType { get; }


        Version HiVersion { get; }


        PrivateLabel PrivateLabel { get; }
        #endregion
    }
}
