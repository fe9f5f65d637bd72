/*
 * Defines a three-argument command: Execute, a CanExecute check on the same arguments, and a
 * change event.
 */
using System;
using Norlebex.MobileApps.Core.Presentation.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    public interface ICommand<in T1, in T2, in T3> : IRaiseCanExecuteChanged
    {
        void Execute(T1 arg1, T2 arg2, T3 arg3);
        bool CanExecute(T1 arg1, T2 arg2, T3 arg3);
        event EventHandler CanExecuteChanged;
    }
}
