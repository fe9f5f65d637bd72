/*
 * A generic command that holds an optional action and an optional predicate over a typed
 * parameter. Execute runs the action only when CanExecute agrees, and the change event and its
 * raiser are forwarded to the base class.
 */
namespace Norlebex.MobileApps.UserInterface.Common
{
    using System;

    using Norlebex.MobileApps.Library.Core.Commands;

    public class Command<T> : CommandBase, ICommand<T>, IRaiseCanExecuteChanged
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        public Command(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public Command(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            // Both delegates may not be null together, but either one alone may be; a null
            // predicate means the command can always run.
            if (executeMethod == null && canExecuteMethod == null)
            {
                throw new ArgumentException("At least one method has to be specified");
            }

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        protected Command()
        {
        }

        event EventHandler ICommand<T>.CanExecuteChanged
        {
            // The interface's event is routed to the base class's event so that raising it on the
            // base reaches subscribers through either type.
            add { base.CanExecuteChanged += value; }
            remove { base.CanExecuteChanged -= value; }
        }

        public virtual bool CanExecute(T parameter)
        {
            if (_canExecuteMethod == null)
            {
                return true;
            }

            return _canExecuteMethod(parameter);
        }

        public virtual void Execute(T parameter)
        {
            // A missing action makes Execute do nothing, and CanExecute is called through its
            // virtual slot, so an overriding subclass's check gates this too.
            if (_executeMethod == null || !CanExecute(parameter))
            {
                return;
            }

            _executeMethod(parameter);
        }

        void IRaiseCanExecuteChanged.RaiseCanExecuteChanged()
        {
            base.RaiseCanExecuteChanged();
        }
    }
}
