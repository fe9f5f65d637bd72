/*
 * Prevents overlapping runs of an async command by keeping a busy flag set while the task from
 * ExecuteAsync is pending. CanExecute combines that flag with the base predicate, and
 * CanExecuteChanged is raised when the flag is set and again when it clears, so bound controls can
 * disable and re-enable. ExecuteAsync itself does not check the flag; only calls through Execute,
 * via CanExecute, are refused during a run.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <inheritdoc cref="SerializedAsyncCommand"/>
    public class SerializedAsyncCommand<T> : AsyncCommand<T>
    {
        /// <summary>
        /// True from the start of ExecuteAsync until its awaited task finishes, whether it succeeds
        /// or faults.
        /// </summary>
        private bool _isExecuting;

        /// <inheritdoc cref="SerializedAsyncCommand"/>
        public SerializedAsyncCommand(Func<T, Task> executeMethod)
            : base(executeMethod)
        { }

        /// <inheritdoc cref="SerializedAsyncCommand"/>
        public SerializedAsyncCommand(Func<T, Task> executeMethod, Func<T, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        { }


        ///<inheritdoc />
        public override bool CanExecute(T parameter)
        {
            // Example: the predicate returns true but a run is in progress, so the result is
            // false.
            return base.CanExecute(parameter) && !_isExecuting;
        }

        /// <inheritdoc cref="SerializedAsyncCommand"/>
        public bool IsExecuting
        {
            get { return _isExecuting;}
        }

        ///<inheritdoc />
        public override async Task ExecuteAsync(T parameter)
        {
            // Set before raising the event so handlers that query CanExecute already see false.
            _isExecuting = true;
            RaiseCanExecuteChanged();
            // If the awaited task faults, the finally block still clears the flag and notifies.
            try
            {
                await base.ExecuteAsync(parameter);
            }
            finally
            {
                _isExecuting = false;
                RaiseCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// Object-parameter form that also exposes the non-generic IAsyncCommand surface.
    /// </summary>
    public sealed class SerializedAsyncCommand : SerializedAsyncCommand<object>, IAsyncCommand
    {
        /// <inheritdoc cref="SerializedAsyncCommand"/>
        public SerializedAsyncCommand(Func<object, Task> executeMethod)
            : base(executeMethod)
        { }

        /// <inheritdoc cref="SerializedAsyncCommand"/>
        public SerializedAsyncCommand(Func<object, Task> executeMethod, Func<object, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        { }

        /// <summary>
        /// Forwards to the generic Execute, so the busy flag also blocks non-generic callers.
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
