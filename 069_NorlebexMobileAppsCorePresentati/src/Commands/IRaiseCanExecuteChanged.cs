/*
 * Lets callers ask a command to fire its CanExecuteChanged event.
 */
namespace Norlebex.MobileApps.Core.Presentation.Commands
{
    public interface IRaiseCanExecuteChanged
    {
        void RaiseCanExecuteChanged();
    }
}
