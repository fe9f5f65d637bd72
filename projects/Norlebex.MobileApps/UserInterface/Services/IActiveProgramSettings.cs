/*
 * Declares validatable, change-notifying settings that expose the active program's name and its
 * state-dependent icon images.
 */
using System.ComponentModel;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public interface IActiveProgramSettings : IValidatableSettings, INotifyPropertyChanged
    {
        string ActiveProgramName { get; }
        IImageStateGroup ActiveProgramIcon { get; }
    }
}
