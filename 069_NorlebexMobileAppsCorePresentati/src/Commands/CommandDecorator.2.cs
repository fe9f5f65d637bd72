/*
 * Adapts an ICommand<TTargetParam> to an object-parameter command: the converter ignores its
 * argument p and returns parameterFunc's result, or default(TTargetParam) when parameterFunc is
 * null.
 */
using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public sealed class CommandDecorator<TTargetParam> : CommandDecorator<TTargetParam, object>
    {
        public CommandDecorator(ICommand<TTargetParam> baseCommand, Func<TTargetParam> parameterFunc)
            : base(baseCommand, p => parameterFunc != null ? parameterFunc() : default(TTargetParam))
        {
        }
    }
}
