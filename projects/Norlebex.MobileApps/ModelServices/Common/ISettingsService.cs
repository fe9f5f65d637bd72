using System;
using System.ComponentModel;

namespace Norlebex.MobileApps.ModelServices.Common
{
    /// <summary>
    /// The interface of the services which provide model data settings.
    /// </summary>
    /// <typeparam name="TSettings">The type of the management settings.</typeparam>
    public interface ISettingsService<out TSettings> where TSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// The settings to be used and manipulated by the services.
        /// </summary>
        TSettings Settings { get; }
      
        /// <summary>
        ///  Raised when the settings were changed.
        /// </summary>
        event EventHandler SettingsUpdated;
    }
}
