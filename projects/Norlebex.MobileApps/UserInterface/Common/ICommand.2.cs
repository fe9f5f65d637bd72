/*
 * Two-argument command contract. Both parameters are contravariant, so an ICommand<object, object>
 * can stand in where an ICommand<string, string> is expected, for reference-type arguments only.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Obviously is not needed.")]
    public interface ICommand<in T1, in T2> : IRaiseCanExecuteChanged
    {
        void Execute(T1 arg1, T2 arg2);
        bool CanExecute(T1 arg1, T2 arg2);
        event EventHandler CanExecuteChanged;
    }
}
