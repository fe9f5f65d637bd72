/*
 * Read-only view of the current fitting: the fitted sides and per-side HI types and private
 * labels, with FittingUpdated raised with a bool.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.WebServices.Fitting
{
    public interface IFittingProvider
    {
        bool HasFittingData { get; }

        Sides FittingSides { get; }

        ISideCollection<string> HiTypes { get; }

        ISideCollection<PrivateLabel> PrivateLabels { get; }

        event EventHandler<EventArgs<bool>> FittingUpdated;
    }
}
