using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.Common.Modifiers
{
    /// <summary>
    ///     Base class for implementing modifiers that use multiple <see cref="IRelay" />.
    /// </summary>
    /// <typeparam name="TRelayOne">The type of the first relay used by the modifier.</typeparam>
    /// <typeparam name="TRelayTwo">The type of the second relay used by the modifier.</typeparam>
    public abstract class MultipleRelaysModifierBase<TRelayOne, TRelayTwo> : IModifier
        where TRelayOne : class, IRelay
        where TRelayTwo : class, IRelay
    {
        /// <summary>
        /// Set only by the parameterless constructor; such an instance has both relays null and
        /// never subscribes to relay events.
        /// </summary>
        private readonly bool _isNullInstance;
        private readonly TRelayOne _relayOne;
        private readonly TRelayTwo _relayTwo;
        private bool _disposed;
        private ModifierErrorStates _errorState;



        /// <summary>
        ///     Initializes a <see cref="MultipleRelaysModifierBase{TRelayOne,TRelayTwo}" />.
        /// </summary>
        protected MultipleRelaysModifierBase()
        {
            _isNullInstance = true;
        }

        /// <summary>
        ///     Initializes a <see cref="MultipleRelaysModifierBase{TRelayOne,TRelayTwo}" />.
        /// </summary>
        /// <param name="relayOne">The first relay used by the modifier.</param>
        /// <param name="relayTwo">The second relay used by the modifier.</param>
        protected MultipleRelaysModifierBase(TRelayOne relayOne, TRelayTwo relayTwo)
        {
            // The second guard runs only after the first passes, so a null relayOne throws before
            // relayTwo is checked.
            _relayOne = Guard.ArgumentNotNull(relayOne, "relayOne");
            _relayTwo = Guard.ArgumentNotNull(relayTwo, "relayTwo");

            // Subscribes in the base constructor, before any derived constructor body has run, so
            // a derived class must be ready for OnRelayStatusChanged from this point on.
            RegisterEvents();
        }

        /// <summary>
        ///     Indicates whether the modifier can be used to adjust the device configuration.
        /// </summary>
        /// <seealso cref="IModifier.IsAvailableChanged" />
        public abstract Boolean IsAvailable { get; }

        /// <summary>
        ///     Indicates whether the modifier can be used to adjust the device configuration.
        /// </summary>
        /// <seealso cref="IModifier.IsAvailableChanged" />
        public event EventHandler<EventArgs<Boolean>> IsAvailableChanged;

        /// <summary>
        ///     The error state of the modifier.
        /// </summary>
        /// <seealso cref="IModifier.ErrorStateChanged" />
        public ModifierErrorStates ErrorState
        {
            get { return _errorState; }
            private set
            {
                // ChangeAndNotify is handed the new value both to store and as the event argument;
                // ErrorStateChanged may be null when nobody has subscribed.
                ErrorStateChanged.ChangeAndNotify(ref _errorState, value, this, new EventArgs<ModifierErrorStates>(value));
            }
        }

        /// <summary>
        ///     The <see cref="ModifierErrorStates" /> has been changed.
        /// </summary>
        /// <seealso cref="IModifier.ErrorState" />
        public event EventHandler<EventArgs<ModifierErrorStates>> ErrorStateChanged;

        /// <summary>
        ///     Called when the status of one of the relays passed to the constructor changes.
        /// </summary>
        protected abstract void OnRelayStatusChanged();

        /// <summary>
        ///     Resets the modifier to its default state.
        /// </summary>
        public virtual void ResetState()
        {
            // nop
        }

        /// <summary>
        ///     Event that is triggered when the data in the modifier has been updated
        /// </summary>
        public event EventHandler ModifierUpdated;

        /// <summary>
        ///     Disposes of the current instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        ///     Gets the first relay used by the modifier.
        /// </summary>
        protected TRelayOne RelayOne
        {
            get { return _relayOne; }
        }

        /// <summary>
        ///     Gets the second relay used by the modifier.
        /// </summary>
        protected TRelayTwo RelayTwo
        {
            get { return _relayTwo; }
        }

        /// <summary>
        ///     Disposes of the current instance.
        /// </summary>
        /// <param name="disposing">
        ///     Indicates if disposing un-managed objects should also dispose of all un-managed objects.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose returns here, so the handlers are removed at most once.
            if (_disposed)
            {
                return;
            }

            // Event handlers are removed only on the disposing path; a call with false just marks
            // the instance disposed.
            if (disposing)
            {
                UnregisterEvents();
            }

            _disposed = true;
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is a NullObject instance.
        /// </summary>
        /// <value><c>true</c> if this instance is a NullObject instance; otherwise, <c>false</c>.</value>
        protected bool IsNullInstance
        {
            get { return _isNullInstance; }
        }

        /// <summary>
        ///     Notifies the registered for event <see cref="IsAvailableChanged" />.
        /// </summary>
        protected void NotifyIsAvailableChanged()
        {
            // The event argument carries IsAvailable as it reads at the moment of notifying.
            IsAvailableChanged.Notify(this, new EventArgs<bool>(IsAvailable));
        }

        /// <summary>
        ///     Notifies the registered for event <see cref="ModifierUpdated" />.
        /// </summary>
        protected void NotifyModifierUpdated()
        {
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Handle the notification that the status of a relay has changed.
        /// </summary>
        /// <param name="sender">A reference to the object that raised the event</param>
        /// <param name="e">Event arguments containing data related to the event</param>
        private void OnRelayStatusChanged(object sender, EventArgs<RelayStatus> e)
        {
            // Availability is updated first and the error state second, so IsAvailableChanged is
            // raised before ErrorStateChanged for the same status event.
            OnRelayStatusChanged();
            UpdateErrorState();
        }

        /// <summary>
        ///     Updates the error state value to reflect whether one or all relays is offline.
        /// </summary>
        private void UpdateErrorState()
        {
            // Offline on either relay sets the flag; it clears only when neither relay is offline.
            if (RelayOne.Status == RelayStatus.Offline ||
                RelayTwo.Status == RelayStatus.Offline)
            {
                // Only the RelayOffline bit is set, so other flags in the error state are kept.
                ErrorState |= ModifierErrorStates.RelayOffline;
            }
            else
            {
                // Clearing with the complement touches only RelayOffline; if it was already clear,
                // the value is unchanged.
                ErrorState &= ~ModifierErrorStates.RelayOffline;
            }
        }

        /// <summary>
        ///     Register event handlers.
        /// </summary>
        private void RegisterEvents()
        {
            // The null checks cover the null instance, whose relays are never assigned.
            if (_relayOne != null)
            {
                _relayOne.StatusChanged += OnRelayStatusChanged;
            }
            if (_relayTwo != null)
            {
                _relayTwo.StatusChanged += OnRelayStatusChanged;
            }
        }

        /// <summary>
        ///     Un-register event handlers.
        /// </summary>
        private void UnregisterEvents()
        {
            // Removes exactly the handlers RegisterEvents added, with the same null checks.
            if (_relayOne != null)
            {
                _relayOne.StatusChanged -= OnRelayStatusChanged;
            }
            if (_relayTwo != null)
            {
                _relayTwo.StatusChanged -= OnRelayStatusChanged;
            }
        }
    }
}
