using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using EventHandlerExtensions = Norlebex.MobileApps.Core.Common.Events.EventHandlerExtensions;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Act as adapter between external core mutemodifier and internal needs
    /// </summary>
    public sealed class CrosMuteModifierManager : ICrosMuteModifier
    {
        #region Attributes

        /// <summary>
        /// The wrapped modifier owns the mute state; this class only reads it and forwards its
        /// events.
        /// </summary>
        private readonly ICrosMuteModifier _crosMuteModifier;
        /// <summary>
        /// Told whether any side is muted after each accepted mute or unmute, and asked to re-apply
        /// its position once both sides are audible.
        /// </summary>
        private readonly ICrosBalanceModifierInternal _crosBalanceModifier;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteModifierManager"/> class.
        /// </summary>
        /// <param name="crosMuteModifier">The cros mute modifier.</param>
        /// <param name="crosBalanceModifier">The cros balance modifier.</param>
        /// <exception cref="System.ArgumentNullException">
        /// crosMuteModifier
        /// or
        /// crosBalanceModifier
        /// </exception>
        public CrosMuteModifierManager(ICrosMuteModifier crosMuteModifier, ICrosBalanceModifierInternal crosBalanceModifier)
        {
            _crosMuteModifier = Guard.ArgumentNotNull(crosMuteModifier, nameof(crosMuteModifier));
            _crosBalanceModifier = Guard.ArgumentNotNull(crosBalanceModifier, nameof(crosBalanceModifier));

            // These subscriptions are never removed, so the wrapped modifier keeps a reference to
            // this manager for its whole lifetime.
            _crosMuteModifier.IsAvailableChanged += OnIsAvailableChanged;
            _crosMuteModifier.ModifierUpdated += OnModifierUpdated;
            _crosMuteModifier.ErrorStateChanged += OnErrorStateChanged;
        }

        /// <see cref="IDisposable.Dispose" />
        public void Dispose()
        {
            // Only the wrapped modifier is disposed; the balance modifier is left to whoever
            // supplied it.
            _crosMuteModifier.Dispose();
        }


        #region ICrosMuteModifier Members

        /// <summary>
        /// Gets a value indicating whether this modifier is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if this modifier is available; otherwise, <c>false</c>.
        /// </value>
        public bool IsAvailable => _crosMuteModifier.IsAvailable;

        /// <summary>
        /// Occurs when [is available changed].
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<bool>> IsAvailableChanged;

        /// <summary>
        /// Gets the error state.
        /// </summary>
        /// <value>
        /// The error state.
        /// </value>
        public ModifierErrorStates ErrorState => _crosMuteModifier.ErrorState;

        /// <summary>
        /// Occurs when [error state changed].
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<ModifierErrorStates>> ErrorStateChanged;

        /// <summary>
        /// Occurs when [modifier updated].
        /// </summary>
        public event EventHandler ModifierUpdated;

        /// <summary>
        /// Resets the state.
        /// </summary>
        public void ResetState()
        {
            _crosMuteModifier.ResetState();
            // Raised here as well because the wrapped reset raises its update with itself as
            // sender, while this one carries the manager as sender.
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets a value indicating whether the hi-side is muted.
        /// </summary>
        /// <value>
        /// <c>true</c> if the hi-side is muted; otherwise, <c>false</c>.
        /// </value>
        public bool IsHiMuted => _crosMuteModifier.IsHiMuted;

        /// <summary>
        /// Gets a value indicating whether the cros-side is muted.
        /// </summary>
        /// <value>
        /// <c>true</c> if the cros-side is muted; otherwise, <c>false</c>.
        /// </value>
        public bool IsCrosMuted => _crosMuteModifier.IsCrosMuted;

        /// <summary>
        /// Gets a value indicating whether this instance supports muting
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance supports muting; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsMuting => _crosMuteModifier.SupportsMuting;

        /// <summary>
        /// Mutes the hi-side.
        /// </summary>
        /// <returns>
        /// A task object representing the asynchronous operation.
        /// </returns>
        public async Task MuteHiSideAsync()
        {
            // Skips the call when already muted, so the balance modifier is not told again about a
            // state that did not change.
            if (!_crosMuteModifier.IsHiMuted)
            {
                await _crosMuteModifier.MuteHiSideAsync();

                // check the case that the mute was rejected
                if (_crosMuteModifier.IsHiMuted)
                {
                    // Runs only when the mute took effect; the wrapped call logs and swallows link
                    // failures and refuses to mute while the other side is muted, so state can
                    // stay unchanged.
                    UpdateCrosBalanceModifierAvailability();
                }
            }
        }

        /// <summary>
        /// Unmutes the hi-side.
        /// </summary>
        /// <returns>
        /// A task object representing the asynchronous operation.
        /// </returns>
        public async Task UnmuteHiSideAsync()
        {
            // Only a side that is actually muted is unmuted, so a redundant unmute never
            // re-applies the balance position.
            if (_crosMuteModifier.IsHiMuted)
            {
                await _crosMuteModifier.UnmuteHiSideAsync();

                // check the case that the mute was rejected
                if (!_crosMuteModifier.IsHiMuted)
                {
                    // Availability must be updated before the position is re-applied, so the
                    // balance modifier already knows no side is muted when the force-set arrives.
                    UpdateCrosBalanceModifierAvailability();
                    // Does nothing if the other side is still muted; the position is restored only
                    // once both sides are audible.
                    await ResetCrosBalancePosition();
                }
            }
        }

        /// <summary>
        /// Mutes the cros-side.
        /// </summary>
        /// <returns>
        /// A task object representing the asynchronous operation.
        /// </returns>
        public async Task MuteCrosSideAsync()
        {
            // Same rule as the hi-side: no call and no availability update when already muted.
            if (!_crosMuteModifier.IsCrosMuted)
            {
                await _crosMuteModifier.MuteCrosSideAsync();

                // check the case that the mute was rejected
                if (_crosMuteModifier.IsCrosMuted)
                {
                    UpdateCrosBalanceModifierAvailability();
                }
            }
        }

        /// <summary>
        /// Unmutes the cros-side.
        /// </summary>
        /// <returns>
        /// A task object representing the asynchronous operation.
        /// </returns>
        public async Task UnmuteCrosSideAsync()
        {
            if (_crosMuteModifier.IsCrosMuted)
            {
                await _crosMuteModifier.UnmuteCrosSideAsync();

                // check the case that the mute was rejected
                if (!_crosMuteModifier.IsCrosMuted)
                {
                    // Same order as the hi-side unmute: availability first, then the position.
                    UpdateCrosBalanceModifierAvailability();
                    await ResetCrosBalancePosition();
                }
            }
        }

        #endregion

        /// <summary>
        /// Re-applies the current cros balance position when neither side is muted.
        /// </summary>
        private async Task ResetCrosBalancePosition()
        {
            // While either side is muted the position is not pushed; it is pushed again once the
            // last muted side is unmuted.
            if (!_crosMuteModifier.IsHiMuted && !_crosMuteModifier.IsCrosMuted)
            {
                // Re-sends the current step instead of a new value, so the device gets the balance
                // it had before the mute without moving the control.
                await _crosBalanceModifier.ForceSetBalancePositionAsync(_crosBalanceModifier.StepValueRange.CurrentStep);
            }
        }

        private void UpdateCrosBalanceModifierAvailability()
        {
            // True while at least one side is muted, for example hi muted and cros unmuted gives
            // true.
            _crosBalanceModifier.UpdateIsAnySideMuted(_crosMuteModifier.IsHiMuted || _crosMuteModifier.IsCrosMuted);
        }

        /// <summary>
        /// Forwards the original sender, so listeners see the wrapped modifier, not this manager,
        /// as the source.
        /// </summary>
        private void OnModifierUpdated(object sender, EventArgs e) => ModifierUpdated.Notify(sender, e);

        private void OnIsAvailableChanged(object sender, Core.Common.Events.EventArgs<bool> e) => IsAvailableChanged.Notify(sender, e);

        private void OnErrorStateChanged(object sender, Core.Common.Events.EventArgs<ModifierErrorStates> e) => ErrorStateChanged.Notify(sender, e);
    }
}
