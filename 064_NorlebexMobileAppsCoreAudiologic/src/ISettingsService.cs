/*
 * Contract for a service that exposes one change-notifying settings object and raises a plain
 * event when it updates.
 */
using System;
using System.ComponentModel;

namespace Norlebex.MobileApps.Core.Audiological.Presentation.Services
{
    public interface ISettingsService<out TSettings> where TSettings : INotifyPropertyChanged
    {
        TSettings Settings { get; }

        #region Events

        event EventHandler SettingsUpdated;

        #endregion
    }
}
