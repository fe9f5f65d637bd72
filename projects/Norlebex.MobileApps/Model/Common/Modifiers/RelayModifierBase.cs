/*
 * Wraps a relay as a modifier and mirrors the relay's connection status into ErrorState. The relay
 * constructor subscribes to the relay's StatusChanged event. Each status change first goes to the
 * derived class's OnRelayStatusChanged and then updates the NotConnected flag of ErrorState. The
 * parameterless constructor builds a null instance that has no relay, is marked Unsupported and
 * never subscribes. Dispose(true) unsubscribes once, and any later call returns early.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider;
using System;

namespace Norlebex.MobileApps.Model.Common.Modifiers
{
    public abstract class RelayModifierBase<TRelay> : IModifier where TRelay : class, IRelay
    {
        #region Construction

        protected RelayModifierBase()
        {
            _isNullInstance = true;
            // Setting the Unsupported flag goes through the private setter, so it raises
            // ErrorStateChanged like any other change.
            ErrorState |= ModifierErrorStates.Unsupported;
        }

        protected RelayModifierBase(TRelay relay)
        {
            _relay = Guard.ArgumentNotNull(relay, "relay");
            // Subscription happens only after _relay is set, because RegisterEvents reads the
            // field. ErrorState is not computed from the relay's current status here, so
            // NotConnected is set only once the first StatusChanged event arrives.
            RegisterEvents();
        }
        #endregion

        #region Abstract mthods

        /// <summary>
        /// The private event handler calls this with the relay as sender, before UpdateErrorState
        /// runs. So when this runs, ErrorState still holds its value from before the change.
        /// </summary>
        protected abstract void OnRelayStatusChanged(object sender, RelayStatus relayStatus);
        #endregion

        #region Events

        public event EventHandler<EventArgs<bool>> IsAvailableChanged;

        public ModifierErrorStates ErrorState
        {
            get
            {
                return _errorState;
            }
            // Only this class can change the flags. Derived modifiers react to them through
            // ErrorStateChanged.
            private set
            {
                ErrorStateChanged.ChangeAndNotify(ref _errorState, value, this, new EventArgs<ModifierErrorStates>(value));
            }
        }

        public event EventHandler<EventArgs<ModifierErrorStates>> ErrorStateChanged;

        public event EventHandler ModifierUpdated;
        #endregion

        #region IModifier Members

        public abstract bool IsAvailable { get; }

        public virtual void ResetState()
        {
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Base Overrides

        protected TRelay Relay
        {
            get { return _relay; }
        }

        protected bool IsNullInstance
        {
            get { return _isNullInstance; }
        }

        protected void NotifyIsAvailableChanged()
        {
            IsAvailableChanged.Notify(this, new EventArgs<bool>(IsAvailable));
        }

        protected void NotifyModifierUpdated()
        {
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// _disposed makes repeat calls do nothing. With disposing false, the handlers stay
        /// attached, but the instance is still marked disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            
            if (disposing)
            {
                UnregisterEvents();
            }
            
            _disposed = true;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Adapts the relay's EventArgs signature to the abstract overload. The derived handler
        /// runs before ErrorState is recomputed.
        /// </summary>
        private void OnRelayStatusChanged(object sender, EventArgs<RelayStatus> e)
        {
            OnRelayStatusChanged(_relay, e.Data);
            UpdateErrorState();
        }

        /// <summary>
        /// Only the NotConnected bit changes, and other flags survive. For example, with
        /// Unsupported|NotConnected and a status other than NotConnected, the AND with the
        /// complement leaves just Unsupported.
        /// </summary>
        private void UpdateErrorState()
        {
            if (Relay.Status == RelayStatus.NotConnected)
            {
                ErrorState |= ModifierErrorStates.NotConnected;
            }
            else
            {
                ErrorState &= ~ModifierErrorStates.NotConnected;
            }
        }

        private void RegisterEvents()
        {
            if (_relay != null)
            {
               _relay.StatusChanged += OnRelayStatusChanged;

            }
        }

        private void UnregisterEvents()
        {
            // A null instance has no relay, so disposing it skips the unsubscribe.
            if (_relay != null)
            {
                _relay.StatusChanged -= OnRelayStatusChanged;

            }
        }
        #endregion

        #region Members

        /// <summary>
        /// Set only by the parameterless constructor, which derived classes use for their shared
        /// null instances.
        /// </summary>
        private readonly bool _isNullInstance;
        private readonly TRelay _relay;
        private bool _disposed;
        private ModifierErrorStates _errorState;
        #endregion
    }
}
