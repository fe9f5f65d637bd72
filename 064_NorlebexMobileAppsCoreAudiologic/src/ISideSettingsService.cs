/*
 * Contract for a service that returns change-notifying settings per Side, while its update event
 * reports ActionSideEventArgs rather than a Side.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Core.Audiological.Presentation.Services
{
    public interface ISideSettingsService<out TSettings> where TSettings : INotifyPropertyChanged
    {
        TSettings GetSettings(Side side);

        #region Events

        event EventHandler<ActionSideEventArgs> SettingsUpdated;

        #endregion
    }
}
