/*
 * Contract for settings that report whether they are valid and raise IsValidChanged with a bool
 * payload.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Core.Audiological.Presentation.Services
{
    public interface IValidatableSettings : INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Subscribers can react here instead of polling IsValid.
        /// </summary>
        event EventHandler<EventArgs<bool>> IsValidChanged;

        #endregion

        #region Properties

        Boolean IsValid { get; }

        #endregion
    }
}
