/*
 * Exposes the active program's name and icon as read-only values; implementers also take part in
 * settings validation and raise property-change notifications.
 */
using System.ComponentModel;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public interface IActiveProgramSettings : IValidatableSettings, INotifyPropertyChanged
    {
        // Properties
        string ActiveProgramName { get; }
        IImageStateGroup ActiveProgramIcon { get; }
    }
}
