using System;
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Library.Core.Commands;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// Phone MVVM Light ICommand based interface supporting contravariance for the Execute and CanExecute methods
    /// </summary>
    /// <typeparam name="T">Generic parameter in contravariance version</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Obviously is not needed.")]
    public interface ICommand<in T> : IRaiseCanExecuteChanged
    {
        /// <summary>
        /// Executes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void Execute(T parameter);

        /// <summary>
        /// Determines whether this instance can execute the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns><c>true</c> when can be changed.</returns>
        bool CanExecute(T parameter);

        /// <summary>
        /// Occurs when the result of <see cref="CanExecute"/> may have changed.
        /// </summary>
        event EventHandler CanExecuteChanged;
    }
}
