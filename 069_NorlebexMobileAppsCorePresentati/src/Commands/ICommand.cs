/*
 * Object-parameter counterpart of ICommand<T>, with the same members plus RaiseCanExecuteChanged
 * from IRaiseCanExecuteChanged.
 */
using System;

namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public interface ICommand : IRaiseCanExecuteChanged
    {
        void Execute(object parameter);
        bool CanExecute(object parameter);

        event EventHandler CanExecuteChanged;
    }
}
