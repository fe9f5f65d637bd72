/*
 * Holds the CanExecuteChanged event for commands; RaiseCanExecuteChanged goes through the virtual
 * OnCanExecuteChanged, so subclasses can change how listeners are told.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    /// <summary>
    /// Base class for commands.
    /// </summary>
    public abstract class CommandBase
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged.Notify(this, EventArgs.Empty);
        }
    }
}
