/*
 * Non-generic command that fixes the parameter type to object and also implements ICommand,
 * handing its delegates to Command<Object>.
 */
using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public class Command : Command<Object>, ICommand
    {
        public Command(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }

        public Command(Action<object> executeMethod)
            : base(executeMethod)
        {
        }
    }
}
