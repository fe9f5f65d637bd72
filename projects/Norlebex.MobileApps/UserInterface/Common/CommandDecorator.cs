using System;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Command decorator used to decorate a generic command with no source parameter.
    /// </summary>
    /// <typeparam name="TTargetParam">Parameter type.</typeparam>
    public sealed class CommandDecorator<TTargetParam> : CommandDecorator<TTargetParam, object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDecorator{TTargetParam}"/> class.
        /// </summary>
        /// <param name="baseCommand">The original command to be wrapped.</param>
        /// <param name="parameterFunc">Function that should be used to obtain the parameter.</param>
        public CommandDecorator(ICommand<TTargetParam> baseCommand, Func<TTargetParam> parameterFunc)
            : base(baseCommand, p => parameterFunc != null ? parameterFunc() : default(TTargetParam))
        {
        }
    }
}
