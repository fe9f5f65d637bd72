using System;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Untyped command: the platform command contract plus RaiseCanExecuteChanged.
    /// </summary>
    public interface ICommand : System.Windows.Input.ICommand, IRaiseCanExecuteChanged
    {
        new void Execute(object parameter);

        new bool CanExecute(object parameter);

        new event EventHandler CanExecuteChanged;
    }
}
