using Norlebex.MobileApps.CommunicationProvider;

namespace Norlebex.MobileApps.Model.Common.Modifiers
{
    /// <summary>
    /// Base class for modifiers that are managing states that persistent through connections.
    /// </summary>
    public abstract class ConnectedRelayModifierBase<TRelay> : RelayModifierBase<TRelay>
        where TRelay : class, IRelay
    {
        #region Fields

        /// <summary>
        /// This defaults to false, so an instance built with the parameterless constructor stays
        /// unavailable until a status update arrives.
        /// </summary>
        private bool _isAvailable;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedRelayModifierBase{TRelay}"/> class.
        /// </summary>
        protected ConnectedRelayModifierBase() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedRelayModifierBase{TRelay}"/> class.
        /// </summary>
        protected ConnectedRelayModifierBase(TRelay relay)
            : base(relay)
        {
            // Availability is computed once at construction from the relay's current status, so it
            // is correct before any status event.
            UpdateIsAvailable();
        }
        #endregion

        #region Event handling

        /// <summary>
        /// Overridable method which gets invoked when the status has changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="relayStatus">New communication relay status.</param>
        protected override void OnRelayStatusChanged(object sender, RelayStatus relayStatus)
        {
            // Overrides that do extra work should call this base method so IsAvailable stays in
            // step with the relay.
            UpdateIsAvailable();
        }
        #endregion

        #region Common logic

        /// <summary>
        /// Override this method to to modify the way how the availability is calculated.
        /// </summary>
        /// <returns>True if the Modifiers is Available.</returns>
        /// <remarks>Default behavior: not is null instance && relay status is connected</remarks>
        protected virtual bool GetIsAvailable()
        {
            // Null instances are never available, whatever the relay status is.
            return !IsNullInstance && Relay.Status == RelayStatus.Connected;
        }

        /// <summary>
        /// Updates the is available.
        /// </summary>
        protected void UpdateIsAvailable()
        {
            bool isAvailable = GetIsAvailable();

            // The event is raised only on an actual change. Repeated status events with the same
            // result stay silent.
            if (_isAvailable != isAvailable)
            {
                _isAvailable = isAvailable;
                NotifyIsAvailableChanged();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public override bool IsAvailable
        {
            get { return _isAvailable; }
        }
        #endregion
    }
}
