using System.Threading.Tasks;
using Norlebex.MobileApps.Library.Core.Commands;
using IRaiseCanExecuteChanged = Norlebex.MobileApps.Library.Core.Commands.IRaiseCanExecuteChanged;

namespace Norlebex.MobileApps.UserInterface.Common
{
    /// <summary>
    /// An <see cref="ICommand"/> extended to execute an asynchronous method.
    /// </summary>
    public interface IAsyncCommand : ICommand, IRaiseCanExecuteChanged
    {
        /// <returns>A <see cref="Task"/> that can be awaited until the execution of the asynchronous command is over.</returns>
        Task ExecuteAsync(object parameter);
    }

    /// <summary>
    /// An <see cref="ICommand{T}"/> extended to execute an asynchronous method.
    /// </summary>
    public interface IAsyncCommand<in T>: ICommand<T>, IRaiseCanExecuteChanged
    {
        /// <returns>A <see cref="Task"/> that can be awaited until the execution of the asynchronous command is over.</returns>
        Task ExecuteAsync(T parameter);
    }
}
