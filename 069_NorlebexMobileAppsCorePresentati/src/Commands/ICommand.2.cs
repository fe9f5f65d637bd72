/*
 * Typed command contract; the contravariant T lets an ICommand<object> be used as an
 * ICommand<string>.
 */
using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public interface ICommand<in T> : IRaiseCanExecuteChanged
    {
        void Execute(T parameter);
        bool CanExecute(T parameter);

        event EventHandler CanExecuteChanged;
    }
}
