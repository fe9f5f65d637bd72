/*
 * Extends CommandWrapper<T> with a callback that runs after the wrapped command. Execute first
 * checks CanExecute and then runs PreExecuteAction. It then checks CanExecute again, along with
 * OriginalCommandExecutePredicate. Only when both pass does it call the original command and then
 * the post-execute action.
 */
using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public sealed class PostExecuteCommandWrapper<T> : CommandWrapper<T>
    {
        private readonly Action<T> _postExecuteAction;

        public PostExecuteCommandWrapper(ICommand<T> originalCommand, Action<T> postExecuteAction)
            : base(originalCommand)
        {
            _postExecuteAction = postExecuteAction;
        }

        public override void Execute(T parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            PreExecuteAction(parameter);

            // The second CanExecute check comes after PreExecuteAction, so a state change that
            // action makes can still cancel the run.
            if (!CanExecute(parameter) || !OriginalCommandExecutePredicate(parameter)) return;

            OriginalCommand.Execute(parameter);
            // Runs only after OriginalCommand.Execute returns; if that call throws, this step is
            // skipped.
            _postExecuteAction(parameter);
        }
    }
}
