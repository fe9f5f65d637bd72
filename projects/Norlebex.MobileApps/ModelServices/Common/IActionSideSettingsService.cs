using System;
using System.ComponentModel;
using Norlebex.MobileApps.Model.Common;

// ReSharper disable once CheckNamespace

namespace Norlebex.MobileApps.ModelServices.Common
{
    /// <summary>
    /// Interface of the service, that provides fitting settings for action sides.
    /// </summary>
    /// <typeparam name="TSettings">The type of the provided settings.</typeparam>
    public interface IActionSideSettingsService<out TSettings> where TSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the settings that correspond to the particular sides.
        /// </summary>
        /// <returns>The <see cref="Sides"/> specific settings.</returns>
        /// <param name="actionSide">ActionSide of the requested settings.</param>
        /// <exception cref="ArgumentException"> If the <see cref="ActionSide"/> is invalid.</exception>
        TSettings GetSettings(ActionSide actionSide);

        /// <summary>
        /// Occurs when the underlying settings or hearing instrument capabilities were updated.
        /// </summary>
        event EventHandler<ActionSideEventArgs> SettingsUpdated;
    }
}
