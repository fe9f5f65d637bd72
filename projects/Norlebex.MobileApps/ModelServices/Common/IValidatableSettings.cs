using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core.Common.Events;

// ReSharper disable once CheckNamespace

namespace Norlebex.MobileApps.ModelServices.Common
{
    /// <summary> Service settings that can be validated.</summary>
    public interface IValidatableSettings : INotifyPropertyChanged
    {
        /// <summary> Raised when the validity status has changed.</summary>
        event EventHandler<EventArgs<bool>> IsValidChanged;
        
        /// <summary> Gets whether the settings are valid (<code>true</code>) or not.</summary>
        bool IsValid { get; }
    }
}
