using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.Fitting
{
    /// <summary>
    /// The fitting of the connected hearing instruments, as the model layer sees it.
    /// </summary>
    public interface IFittingDataManager
    {
        bool HasFittingData { get; }

        IFittingDescription FittingDescription { get; }

        ISideCollection<IHiFittingDescription> HiFittingDescriptions { get; }

        ISideCollection<IEnumerable<IHiFeature>> GlobalFeatures { get; }

        event EventHandler<EventArgs<bool>> FittingDataChanged;
    }
}
