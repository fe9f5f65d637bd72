/*
 * Read-only settings that list the available cultures, with settings validation and
 * property-change notification so observers can track changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public interface ILanguageSettings : IValidatableSettings, INotifyPropertyChanged
    {
        // Properties
        IEnumerable<CultureInfo> AvailableLanguages { get; }
    }
}
