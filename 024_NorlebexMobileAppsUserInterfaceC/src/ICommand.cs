/*
 * Defines a two-argument command: Execute, a CanExecute check on the same arguments, and a
 * CanExecuteChanged event.
 */
using System;
using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public interface ICommand<in T1, in T2> : IRaiseCanExecuteChanged
    {
        void Execute(T1 arg1, T2 arg2);
        bool CanExecute(T1 arg1, T2 arg2);
        event EventHandler CanExecuteChanged;
    }
}
