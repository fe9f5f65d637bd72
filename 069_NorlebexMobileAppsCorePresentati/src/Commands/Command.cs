using System;
using System.Windows.Input;

using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    /// <summary>
    /// Basic implementation of the <see cref="ICommand{T}"/> interface.
    /// </summary>
    public class Command<T> : CommandBase, ICommand<T>, IRaiseCanExecuteChanged
    {
        #region Fields
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Command{T}"/> class.
        /// </summary>
        /// <param name="executeMethod">The execute <see cref="Action{T}"/> delegate the <see cref="ICommand{T}"/>
        /// should call in response to an <see cref="Execute"/>.</param>
        public Command(
            Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Command{T}"/> class.
        /// </summary>
        /// <param name="executeMethod">The execute <see cref="Action{T}"/> delegate the <see cref="ICommand{T}"/>
        /// should call in response to an <see cref="Execute"/>.</param>
        /// <param name="canExecuteMethod">The can execute <see cref="Func{TResult}"/> delegate the <see cref="ICommand{T}"/>
        /// should call in response to a <see cref="CanExecute"/>.
        /// Can be <value>null</value>. In this case the execution will always be allowed.</param>
        public Command(
            Action<T> executeMethod,
            Func<T, bool> canExecuteMethod)
        {
            // Either delegate may be null, but not both; with only a can-execute check the command
            // never runs anything.
            if (executeMethod == null && canExecuteMethod == null)
            {
                throw new ArgumentException("At least one method has to be specified");
            }

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Command{T}"/> class from being created.
        /// </summary>
        protected Command()
        {
        }

        /// <summary>
        /// Virtual so decorators and wrappers can replace the check entirely; the protected
        /// constructor leaves both delegates null for them.
        /// </summary>
        public virtual bool CanExecute(T parameter)
        {
            // A missing check means every parameter is allowed.
            return _canExecuteMethod == null ? true : _canExecuteMethod(parameter);
        }

        public virtual void Execute(T parameter)
        {
            // Execute repeats the CanExecute check, so a direct call on a disabled command
            // silently does nothing instead of running the action.
            if (_executeMethod == null || !CanExecute(parameter))
            {
                return;
            }

            _executeMethod(parameter);
        }
    }
}
