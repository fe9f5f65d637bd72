/*
 * Provides a CanExecuteChanged event whose subscribers live in one delegate field that is updated
 * without locks. RaiseCanExecuteChanged goes through the virtual OnCanExecuteChanged, so
 * subclasses can change how the event is raised.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Library.Core.Commands {
    /// <summary>
    /// Abstract base class for implementing custom <see cref="ICommand"/> types.
    /// </summary>
    public abstract class CommandBase {
        #region Fields

        private EventHandler _canExecuteChanged;

        #endregion

        #region Constructors

        protected CommandBase() { }

        #endregion

        #region Public

        #region Methods

        /// <summary>
        /// Raise the <see cref="CanExecuteChanged"/> event.
        /// </summary>
        public void RaiseCanExecuteChanged() {
            OnCanExecuteChanged();
        }

        #endregion

        #endregion

        #region Protected

        #region Methods

        /// <summary>
        /// Called when the <see cref="CanExecuteChanged"/> event occurred.
        /// </summary>
        protected virtual void OnCanExecuteChanged() {
            _canExecuteChanged.Notify(this, System.EventArgs.Empty);
        }

        #endregion

        #endregion

        #region Events

        #region Public

        public event EventHandler CanExecuteChanged {
            add {
                EventHandler eventHandler;
                EventHandler comparand = _canExecuteChanged;
                do {
                    eventHandler = comparand;
                    // Swaps in the combined delegate only if the field still holds the value just
                    // read. If another thread changed it in the meantime, CompareExchange returns
                    // the newer value and the loop retries with it, so no concurrent subscription
                    // is lost.
                    comparand = System.Threading.Interlocked.CompareExchange(ref _canExecuteChanged, eventHandler + value, comparand);
                }
                while (comparand != eventHandler);
            }

            remove {
                EventHandler eventHandler;
                EventHandler comparand = _canExecuteChanged;
                do {
                    eventHandler = comparand;
                    // Uses the same retry loop as add, removing the handler from the latest
                    // delegate so that concurrent removals and additions are all kept.
                    comparand = System.Threading.Interlocked.CompareExchange(ref _canExecuteChanged, eventHandler - value, comparand);
                }
                while (comparand != eventHandler);
            }
        }

        #endregion

        #endregion
    }
}
