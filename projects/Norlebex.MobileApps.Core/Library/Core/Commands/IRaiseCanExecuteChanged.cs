/*
 * Declares the single method RaiseCanExecuteChanged, which matches the public method on
 * CommandBase.
 */
namespace Norlebex.MobileApps.Library.Core.Commands {
    public interface IRaiseCanExecuteChanged {
        #region Methods

        void RaiseCanExecuteChanged();

        #endregion
    }
}
