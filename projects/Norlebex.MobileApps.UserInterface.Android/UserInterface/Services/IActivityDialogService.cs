using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.UserInterface.Controls.Windows;

namespace Norlebex.MobileApps.UserInterface.Services
{
    /// <summary>
    /// Interface for dialog services.
    /// </summary>
    public interface IActivityDialogService : IDialogService
    {
        #region Events

        /// <summary>
        /// Event fired when a show dialog is requested.
        /// </summary>
        event EventHandler<EventArgs<IActivityDialog>> ShowDialogRequested;

        #endregion Events

        #region Methods

        /// <summary>
        /// Notifies that a show dialog has been requested.
        /// </summary>
        /// <param name="dialog">The dialog to show.</param>
        void NotifyShowDialogRequested(IActivityDialog dialog);

        #endregion Methods
    }
}
