/*
 * Three-argument command contract with an execute method, a CanExecute guard taking the same
 * arguments, and a change event. All three type parameters are contravariant.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Obviously is not needed.")]
    public interface ICommand<in T1, in T2, in T3> : IRaiseCanExecuteChanged
    {
        void Execute(T1 arg1, T2 arg2, T3 arg3);
        bool CanExecute(T1 arg1, T2 arg2, T3 arg3);
        event EventHandler CanExecuteChanged;
    }
}
