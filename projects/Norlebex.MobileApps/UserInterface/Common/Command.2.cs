/*
 * Turns a two-argument action and an optional two-argument predicate into a command. CanExecute
 * falls back to true when there is no predicate, and Execute runs the action only after that check
 * passes.
 */
using System;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public class Command<T1, T2> : CommandBase, ICommand<T1, T2>, IRaiseCanExecuteChanged
    {
        private readonly Action<T1, T2> _executeMethod;
        private readonly Func<T1, T2, bool> _canExecuteMethod;

        public Command(Action<T1, T2> executeMethod) : this(executeMethod, null)
        {
        }

        public Command(Action<T1, T2> executeMethod, Func<T1, T2, bool> canExecuteMethod)
        {
            // Only the case where both delegates are null is rejected. A command built from just a
            // predicate is allowed, but its Execute never does anything.
            if (executeMethod == null && canExecuteMethod == null)
                throw new ArgumentException("At least one method has to be specified");

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        public bool CanExecute(T1 arg1, T2 arg2)
        {
            return _canExecuteMethod == null || _canExecuteMethod(arg1, arg2);
        }

        public void Execute(T1 arg1, T2 arg2)
        {
            // Execute repeats the CanExecute check, so a caller that skips it still cannot run the
            // action when the predicate returns false.
            if (_executeMethod != null && CanExecute(arg1, arg2))
            {
                _executeMethod(arg1, arg2);
            }
        }

        event EventHandler ICommand<T1, T2>.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }

        void IRaiseCanExecuteChanged.RaiseCanExecuteChanged()
        {
            RaiseCanExecuteChanged();
        }
    }
}
