/*
 * Object-typed command that hands both delegates to Command<object> and also exposes its change
 * event through System.Windows.Input.ICommand.
 */
using System;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    // Represents a command is a non-generic contravariance way by using object.
    public class Command : Command<object>, ICommand
    {
        public Command(Action<object> executeMethod, Func<object, bool> canExecuteMethod) : base(executeMethod, canExecuteMethod)
        {
        }

        public Command(Action<object> executeMethod) : base(executeMethod)
        {
        }

        /// <summary>
        /// This explicit event forwards to the same base CanExecuteChanged event that the other
        /// interfaces use.
        /// </summary>
        event EventHandler System.Windows.Input.ICommand.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
    }
}
