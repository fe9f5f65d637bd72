using System;
using System.ComponentModel;
using Norlebex.MobileApps.Model.Common;

// ReSharper disable once CheckNamespace

namespace Norlebex.MobileApps.ModelServices.Common
{
    /// <summary>
    /// Interface of the service, that provides fitting settings for sides.
    /// </summary>
    /// <typeparam name="TSettings">The type of the provided settings.</typeparam>
    public interface ISideSettingsService<out TSettings> where TSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the settings that correspond to the particular sides.
        /// </summary>
        /// <param name="side">Hearing instrument side of the requested settings.</param>
        /// <returns>The <see cref="Side"/> specific settings.</returns>
        /// <exception cref="ArgumentException"> If the <see cref="Side"/> is invalid.</exception>
        TSettings GetSettings(Side side);

        /// <summary>
        /// Occurs when the underlying settings or hearing instrument capabilities were updated.
        /// </summary>
        event EventHandler<ActionSideEventArgs> SettingsUpdated;
    }
}
