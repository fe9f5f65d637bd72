/*
 * Contract for a service that returns change-notifying settings for a given ActionSide and raises
 * SettingsUpdated with ActionSidesEventArgs.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Core.Audiological.Presentation.Services
{
    /// <summary>
    /// The out modifier makes TSettings covariant, so a service of derived settings can be used
    /// where a base settings type is expected.
    /// </summary>
    public interface IActionSideSettingsService<out TSettings> where TSettings : INotifyPropertyChanged
    {
        TSettings GetSettings(ActionSide actionSide);

        #region Events

        event EventHandler<ActionSidesEventArgs> SettingsUpdated;

        #endregion
    }
}
