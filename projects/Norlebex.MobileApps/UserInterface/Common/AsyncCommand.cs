/*
 * Wraps a task-returning delegate as a command with an optional synchronous predicate. Execute
 * checks CanExecute and then awaits ExecuteAsync without handing back the task, so a caller cannot
 * wait for completion; code that must wait calls ExecuteAsync, which does not consult CanExecute.
 * The CanExecuteChanged event and RaiseCanExecuteChanged map onto the inherited CommandBase
 * members. The non-generic AsyncCommand fixes the parameter to object and adds the non-generic
 * ICommand entry points.
 */
using System;
using System.Threading.Tasks;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// An <see cref="IAsyncCommand{T}"/> whose delegates take a parameter of type <typeparamref name="T"/>.
    /// </summary>
    /// <seealso cref="SerializedAsyncCommand"/>
    /// <seealso cref="AsyncCommand"/>
    public class AsyncCommand<T> : CommandBase, IAsyncCommand<T>
    {
        #region Fields

        private readonly Func<T, Task> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncCommand"/> class.
        /// </summary>
        public AsyncCommand(Func<T, Task> executeMethod)
            : this(executeMethod, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncCommand"/> class.
        /// </summary>
        public AsyncCommand(Func<T, Task> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = Guard.ArgumentNotNull(executeMethod, "executeMethod");
            // A null predicate is allowed and makes CanExecute always return true.
            _canExecuteMethod = canExecuteMethod;
        }
        #endregion

        #region Methods

        ///<inheritdoc />
        public virtual bool CanExecute(T parameter)
        {
            if (_canExecuteMethod == null)
            {
                return true;
            }
            return _canExecuteMethod(parameter);
        }


        ///<inheritdoc />
        public async void Execute(T parameter)
        {
            // CanExecute is virtual, so checks added by subclasses, such as a busy flag, also gate
            // this call; when it is false the call returns silently.
            if(!CanExecute(parameter)) 
                return;

            // As an async void method, the task is awaited here but never returned, so the caller
            // cannot await it or catch its exception.
            await ExecuteAsync(parameter);
        }
        

        ///<inheritdoc />
        public virtual Task ExecuteAsync(T parameter)
        {
            // Runs the delegate without checking CanExecute; Execute reaches the delegate only
            // through this method, so overrides wrap every run.
            return _executeMethod(parameter);
        }

        #endregion

        #region Explicitly implemented members

        /// <summary>
        /// Explicit implementation maps the interface event onto the inherited CanExecuteChanged
        /// event.
        /// </summary>
        event EventHandler ICommand<T>.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }

        void IRaiseCanExecuteChanged.RaiseCanExecuteChanged()
        {
            RaiseCanExecuteChanged();
        }
        #endregion
    }

    /// <inheritdoc cref="AsyncCommand"/>
    public class AsyncCommand : AsyncCommand<object>, IAsyncCommand
    {
        public AsyncCommand(Func<object, Task> command)
            : base(command)
        { }
        public AsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute)
            : base(execute, canExecute)
        { }
        /// <summary>
        /// The non-generic entry forwards to the generic Execute, so the same CanExecute check
        /// applies.
        /// </summary>
        void ICommand.Execute(object parameter)
        {
            Execute(parameter);
        }
        event EventHandler ICommand.CanExecuteChanged
        {
            add { CanExecuteChanged += value; }
            remove { CanExecuteChanged -= value; }
        }
   
    }
}
