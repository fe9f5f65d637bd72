using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.Common.Modifiers
{
    /// <summary>
    ///     Base class for implementing modifiers that use multiple <see cref="IRelay" />.
    /// </summary>
    /// <typeparam name="TRelayOne">The type of the first relay used by the modifier.</typeparam>
    /// <typeparam name="TRelayTwo">The type of the second relay used by the modifier.</typeparam>
    public abstract class ConnectedMultipleRelaysModifierBase<TRelayOne, TRelayTwo>
        : MultipleRelaysModifierBase<TRelayOne, TRelayTwo>
        where TRelayOne : class, IRelay
        where TRelayTwo : class, IRelay
    {
        /// <summary>
        /// Starts false, so the first UpdateIsAvailable call that finds both relays connected
        /// raises IsAvailableChanged; a null instance keeps it false and never raises it.
        /// </summary>
        private bool _isAvailable;

        /// <summary>
        ///     Initializes a <see cref="ConnectedMultipleRelaysModifierBase{TRelayOne,TRelayTwo}" />.
        /// </summary>
        protected ConnectedMultipleRelaysModifierBase()
        {
        }

        /// <summary>
        ///     Initializes a <see cref="ConnectedMultipleRelaysModifierBase{TRelayOne,TRelayTwo}" />.
        /// </summary>
        /// <param name="relayOne">The first relay used by the modifier.</param>
        /// <param name="relayTwo">The second relay used by the modifier.</param>
        protected ConnectedMultipleRelaysModifierBase(TRelayOne relayOne, TRelayTwo relayTwo)
            : base(relayOne, relayTwo)
        {
            // Runs after the base constructor has stored both relays and hooked their status
            // events, so DetermineIsAvailableValue can read them here.
            UpdateIsAvailable();
        }

        /// <summary>
        ///     Called when the status of one of the relays passed to the constructor changes.
        /// </summary>
        protected override void OnRelayStatusChanged()
        {
            // Recomputes availability on every status change of either relay; only a real flip of
            // the value is passed on to listeners.
            UpdateIsAvailable();
        }

        /// <summary>
        ///     Determines the value of the <see cref="IsAvailable" /> property.
        /// </summary>
        /// <returns>The availability of the modifier.</returns>
        protected virtual bool DetermineIsAvailableValue()
        {
            // IsNullInstance is checked first because a null instance holds no relays; the
            // short-circuit keeps RelayOne and RelayTwo from being read when they are null.
            return (!IsNullInstance && RelayOne.Status == RelayStatus.Connected) &&
                   (RelayTwo.Status == RelayStatus.Connected);
        }

        /// <summary>
        ///     Looks at the current values and updates the <see cref="IsAvailable" /> property accordingly.
        ///     <see cref="IsAvailableChanged" /> will be called if the value changes.
        /// </summary>
        protected void UpdateIsAvailable()
        {
            var newAvailableValue = DetermineIsAvailableValue();
            // Notifies only on a change, so repeated status events that leave availability
            // unchanged raise nothing.
            if (_isAvailable != newAvailableValue)
            {
                // The field is set before notifying, because NotifyIsAvailableChanged reads
                // IsAvailable for the event argument.
                _isAvailable = newAvailableValue;
                NotifyIsAvailableChanged();
            }
        }

        /// <summary>
        ///     Indicates whether the modifier can be used to adjust the device configuration.
        /// </summary>
        /// <seealso cref="IModifier.IsAvailableChanged" />
        public override bool IsAvailable
        {
            get { return _isAvailable; }
        }

    }
}
