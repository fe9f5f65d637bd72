/*
 * Exposes the current fitting. This covers the software that produced it and its timestamp, the
 * sides it covers, a blob version, one IHiFittingConfiguration per side, and the shared
 * FittingConfiguration. FittingUpdated announces changes with a bool payload, and HasFittingData
 * tells callers whether any fitting data is present at all.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Fitting
{
    public interface IFittingProvider
    {
        //------------------------------------------------------------------------------------------------
        //  Events
        //------------------------------------------------------------------------------------------------
        #region Events

        event EventHandler<EventArgs<bool>> FittingUpdated;
        #endregion

        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        string FittingSoftwareName { get; }


        Version FittingSoftwareVersion { get; }


        DateTime Timestamp { get; }


        Sides FittingSides { get; }


        Version RcAppBlobVersion { get; }


        ISideCollection<IHiFittingConfiguration> HiFittingConfigurations { get; }


        IFittingConfiguration FittingConfiguration { get; }


        bool HasFittingData { get; }
        #endregion
    }
}
