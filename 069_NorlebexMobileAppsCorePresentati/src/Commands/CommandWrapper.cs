using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    /// <summary>
    /// Implements a command that wraps another command execution.
    /// The base command execute method will only be called if the PreExecuteActionPredicate returns true and if the command result is positive.
    /// </summary>
    public class CommandWrapper<T> : Command<T>, IDisposable
    {
        private readonly ICommand<T> _originalCommand;

        private Func<T, bool> _preExecuteActionPredicate;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandWrapper{T}"/> class.
        /// </summary>
        /// <param name="originalCommand">The original command that should be wrapped</param>
        public CommandWrapper(ICommand<T> originalCommand)
        {
            _originalCommand = Guard.ArgumentNotNull(originalCommand, "originalCommand");
            // These defaults make a fresh wrapper behave exactly like the original command;
            // assigning null to any of them makes CanExecute or Execute throw.
            _preExecuteActionPredicate = s => true;
            PreExecuteAction = s => { };
            OriginalCommandExecutePredicate = s => true;

            // State changes of the original are re-raised as this wrapper's own; Dispose removes
            // the subscription.
            OriginalCommand.CanExecuteChanged += UpdateCommandCanExecuteChanged;
        }

        /// <summary>
        /// Gets or sets a delegate which will be called in order to determine whether the original command should be called.
        /// This delegate is called before the PreExecuteAction is executed.
        /// </summary>
        public Func<T, bool> PreExecuteActionPredicate
        {
            get
            {
                return _preExecuteActionPredicate;
            }

            set
            {
                _preExecuteActionPredicate = value;
                // Only this predicate feeds CanExecute, so only its setter notifies listeners.
                UpdateCommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets a delegate which is be called before the original command will be executed.
        /// This delegate is called after the PreExecuteActionPredicate is executed.
        /// </summary>
        public Action<T> PreExecuteAction { get; set; }

        /// <summary>
        /// Gets or sets a delegate which is be called to determine whether the original command should be called.
        /// This delegate is called after the PreExecuteAction is executed.
        /// </summary>
        public Predicate<T> OriginalCommandExecutePredicate { get; set; }

        /// <summary>
        /// Gets the original command this command is wrapping.
        /// </summary>
        protected ICommand<T> OriginalCommand
        {
            get { return _originalCommand; }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state. 
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, 
        /// this object can be set to null.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public override bool CanExecute(T parameter)
        {
            // Short-circuits: the original's CanExecute is not consulted while the predicate
            // returns false.
            return PreExecuteActionPredicate(parameter) && OriginalCommand.CanExecute(parameter);
        }

        /// <summary>
        /// Defines the core logic, called when the command is executed. 
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, 
        /// this object can be set to null.</param>
        public override void Execute(T parameter)
        {
            // Order: PreExecuteActionPredicate, then PreExecuteAction, then a second CanExecute
            // together with OriginalCommandExecutePredicate, then the original.
            if (!CanExecute(parameter))
            {
                return;
            }
            
            PreExecuteAction(parameter);

            // Re-checked because PreExecuteAction may have changed state; if the predicate, the
            // original or OriginalCommandExecutePredicate refuses now, the original is skipped
            // although the pre-action already ran.
            if (CanExecute(parameter) && OriginalCommandExecutePredicate(parameter))
            {   
                 OriginalCommand.Execute(parameter);
            }
        }

        #region Cleanup & IDisposable Implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OriginalCommand.CanExecuteChanged -= UpdateCommandCanExecuteChanged;
            }
        }

        #endregion Cleanup & IDisposable Implementation

        private void UpdateCommandCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }
    }
}
