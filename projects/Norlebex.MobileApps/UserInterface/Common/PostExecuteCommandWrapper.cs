using System;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Provides post execute functionality together with pre execute and other command properties encapsulated in command
    /// wrapper.
    /// </summary>
    /// <typeparam name="T">Generic parameter type.</typeparam>
    public sealed class PostExecuteCommandWrapper<T> : CommandWrapper<T>
    {
        private readonly Action<T> _postExecuteAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="PostExecuteCommandWrapper{T}"/> class.
        /// </summary>
        /// <param name="originalCommand">The original command.</param>
        /// <param name="postExecuteAction">The post execute action.</param>
        public PostExecuteCommandWrapper(ICommand<T> originalCommand, Action<T> postExecuteAction)
            : base(originalCommand)
        {
            // The action is stored as given; a null action fails only when it is called after a
            // successful execution.
            _postExecuteAction = postExecuteAction;
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        public override void Execute(T parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            // The pre-execute step may change state that the check depends on, hence the second
            // check that follows.
            PreExecuteAction(parameter);

            // Another check after the pre-execute functionality.
            if (!CanExecute(parameter))
            {
                return;
            }

            // Executed only when original method was executed.
            if (OriginalCommandExecutePredicate(parameter))
            {
                OriginalCommand.Execute(parameter);
                // Runs after the original command returns; if that command throws, the action is
                // skipped.
                _postExecuteAction(parameter);
            }
        }
    }
}
