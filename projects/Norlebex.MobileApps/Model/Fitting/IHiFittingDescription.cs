/*
 * Fitting details for one side: the HI type and version, the private label, the fitted toggle and
 * streaming programs, and the features that apply to the whole side.
 */
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.Fitting
{
    public interface IHiFittingDescription
    {
        Side Side { get; }

        string HiType { get; }

        Version HiVersion { get; }

        PrivateLabel PrivateLabel { get; }

        IEnumerable<IFittedToggleProgram> TogglePrograms { get; }

        IEnumerable<IFittedStreamingProgram> StreamingPrograms { get; }

        IEnumerable<IHiFeature> GlobalFeatures { get; }
    }
}
