/*
 * Wraps another command so a settable gate and a side action run before it. CanExecute requires
 * both the gate predicate and the wrapped command's own check. Execute runs the pre-action, checks
 * again, then consults a final predicate before forwarding. Changes in the wrapped command's
 * executability, and any new gate predicate, are re-raised as this wrapper's CanExecuteChanged.
 */
namespace Norlebex.MobileApps.UserInterface.Common
{
    using System;

    using Core;

    public class CommandWrapper<T> : Command<T>, IDisposable
    {
        private readonly ICommand<T> _originalCommand;

        private Func<T, bool> _preExecuteActionPredicate; 

        public CommandWrapper(ICommand<T> originalCommand)
        {
            _originalCommand = Guard.ArgumentNotNull(originalCommand, "originalCommand");

            // Defaults let everything through and do nothing, so the delegates are never null
            // unless a caller assigns null.
            _preExecuteActionPredicate = s => true;
            PreExecuteAction = s => { };
            OriginalCommandExecutePredicate = s => true;

            OriginalCommand.CanExecuteChanged += UpdateCommandCanExecuteChanged;
        }

        public Func<T, bool> PreExecuteActionPredicate
        {
            get
            {
                return _preExecuteActionPredicate;
            }
            set
            {
                _preExecuteActionPredicate = value;
                UpdateCommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public Action<T> PreExecuteAction { get; set; }

        public Predicate<T> OriginalCommandExecutePredicate { get; set; }

        public override bool CanExecute(T parameter)
        {
            return PreExecuteActionPredicate(parameter) && OriginalCommand.CanExecute(parameter);
        }

        public override void Execute(T parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            PreExecuteAction(parameter);

            // CanExecute is checked again because the pre-action may have changed what it returns.
            if (!CanExecute(parameter) || !OriginalCommandExecutePredicate(parameter))
            {
                return;
            }

            OriginalCommand.Execute(parameter);
        }

        protected ICommand<T> OriginalCommand
        {
            get
            {
                return _originalCommand;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without this the wrapped command's event keeps a reference to the wrapper and
                // keeps re-raising through it.
                OriginalCommand.CanExecuteChanged -= UpdateCommandCanExecuteChanged;
            }
        }

        private void UpdateCommandCanExecuteChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }
    }
}
