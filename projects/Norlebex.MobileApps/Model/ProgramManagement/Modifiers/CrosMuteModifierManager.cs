namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using System;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.Model.Common.Modifiers;

    /// <summary>
    /// Provides the <see cref="ICrosMuteModifier"/> implementation that will execute different
    /// task accordingly to the number of sides affected by any program that supports mute functionality
    /// </summary>
    public sealed class CrosMuteModifierManager : ICrosMuteModifier
    {
        #region Private Fields

        private readonly ICrosMuteModifier _crosMuteModifier;
        private readonly ICrosBalanceModifierInternal _crosBalanceModifier;

        #endregion Private Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteModifierManager"/> class.
        /// </summary>
        /// <param name="crosMuteModifier"> The cros/Hi mute modifier implementation. Cannot be null. </param>
        /// <param name="crosBalanceModifier"> The cros balance modifier. Cannot be null. </param>
        public CrosMuteModifierManager(ICrosMuteModifier crosMuteModifier, ICrosBalanceModifierInternal crosBalanceModifier)
        {
            _crosMuteModifier = Guard.ArgumentNotNull(crosMuteModifier, "crosMuteModifier");
            _crosBalanceModifier = Guard.ArgumentNotNull(crosBalanceModifier, "crosBalanceModifier");

            // Events are forwarded from the wrapped modifier rather than raised here, so
            // subscribers see the same availability, update and error notifications the inner
            // modifier raises, with the inner modifier as sender.
            _crosMuteModifier.IsAvailableChanged += OnIsAvailableChanged;
            _crosMuteModifier.ModifierUpdated += OnModifierUpdated;
            _crosMuteModifier.ErrorStateChanged += OnErrorStateChanged;
        }

        #endregion Constructors and Destructors

        #region Public Events

        /// <summary>
        /// Event used for notifying the external entities that this modifier has changed its availability.
        /// </summary>
        public event EventHandler<EventArgs<bool>> IsAvailableChanged;

        /// <summary>
        /// Event used for notifying the external entities that the error state of this modifier has changed.
        /// </summary>
        public event EventHandler<EventArgs<ModifierErrorStates>> ErrorStateChanged;

        /// <summary>
        /// Event used for notifying the external entities that this modifier has been updated.
        /// </summary>
        public event EventHandler ModifierUpdated;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether this instance is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return _crosMuteModifier.IsAvailable;
            }
        }

        /// <summary>
        /// Gets the error state.
        /// </summary>
        /// <value>
        /// The error state.
        /// </value>
        public ModifierErrorStates ErrorState
        {
            get
            {
                return _crosMuteModifier.ErrorState;
            }
        }

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Disposes the underlying mute modifier.
        /// </summary>
        public void Dispose()
        {
            // Only the wrapped mute modifier is disposed; the balance modifier is not disposed
            // here.
            _crosMuteModifier.Dispose();
        }

        /// <summary>
        /// Resets the current state of the object.
        /// </summary>
        public void ResetState()
        {
            _crosMuteModifier.ResetState();
            // The inner reset already raises its own update, which is forwarded; this second
            // notification comes from the manager itself, so subscribers may see more than one
            // update per reset.
            ModifierUpdated.Notify(this, EventArgs.Empty);
        }

        #endregion Public Methods and Operators

        #region Mute Properties

        /// <summary>
        /// Gets a value indicating whether the hearing instrument side is muted.
        /// </summary>
        public bool IsHiMuted
        {
            get
            {
                return _crosMuteModifier.IsHiMuted;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cros side is muted.
        /// </summary>
        public bool IsCrosMuted
        {
            get
            {
                return _crosMuteModifier.IsCrosMuted;
            }
        }

        /// <summary>
        /// Gets a value indicating whether muting is supported.
        /// </summary>
        public bool SupportsMuting
        {
            get
            {
                return _crosMuteModifier.SupportsMuting;
            }
        }

        #endregion Mute Properties

        #region Mute Methods

        /// <summary>
        /// Mutes the hearing instrument side and updates the balance modifier availability.
        /// </summary>
        /// <returns>New task.</returns>
        public async Task MuteHiSideAsync()
        {
            // Skipping when already muted avoids a redundant relay call and a needless balance
            // update.
            if (!_crosMuteModifier.IsHiMuted)
            {
                await _crosMuteModifier.MuteHiSideAsync();

                // The inner call logs and swallows relay failures instead of throwing, so the mute
                // state is read again; the balance modifier is updated only if the mute really
                // took effect.
                if (_crosMuteModifier.IsHiMuted)
                {
                    UpdateCrosBalanceModifierAvailability();
                }
            }
        }

        /// <summary>
        /// Unmutes the hearing instrument side, updates the balance modifier availability and restores the balance position.
        /// </summary>
        /// <returns>New task.</returns>
        public async Task UnmuteHiSideAsync()
        {
            if (_crosMuteModifier.IsHiMuted)
            {
                await _crosMuteModifier.UnmuteHiSideAsync();

                // Re-checked after the call so that the balance is touched only when the side is
                // actually unmuted.
                if (!_crosMuteModifier.IsHiMuted)
                {
                    // Availability must be updated before the position is restored, so that the
                    // balance modifier knows no side is muted when the forced set runs.
                    UpdateCrosBalanceModifierAvailability();
                    await ResetCrosBalancePosition();
                }
            }
        }

        /// <summary>
        /// Mutes the cros side and updates the balance modifier availability.
        /// </summary>
        /// <returns>New task.</returns>
        public async Task MuteCrosSideAsync()
        {
            if (!_crosMuteModifier.IsCrosMuted)
            {
                await _crosMuteModifier.MuteCrosSideAsync();

                // Muting can silently fail, since relay errors are logged and swallowed, so the
                // state is re-read before the balance modifier is told.
                if (_crosMuteModifier.IsCrosMuted)
                {
                    UpdateCrosBalanceModifierAvailability();
                }
            }
        }

        /// <summary>
        /// Unmutes the cros side, updates the balance modifier availability and restores the balance position.
        /// </summary>
        /// <returns>New task.</returns>
        public async Task UnmuteCrosSideAsync()
        {
            if (_crosMuteModifier.IsCrosMuted)
            {
                await _crosMuteModifier.UnmuteCrosSideAsync();

                if (!_crosMuteModifier.IsCrosMuted)
                {
                    // Same order as for the hearing instrument side: availability is updated
                    // first, then the position is restored.
                    UpdateCrosBalanceModifierAvailability();
                    await ResetCrosBalancePosition();
                }
            }
        }

        #endregion Mute Methods

        #region Methods

        /// <summary>
        /// Re-sends the balance's current step so the devices pick up the stored position again;
        /// this happens only when neither side is muted, so a still-muted side is never given a
        /// balance position.
        /// </summary>
        private async Task ResetCrosBalancePosition()
        {
            if (!_crosMuteModifier.IsHiMuted && !_crosMuteModifier.IsCrosMuted)
            {
                await _crosBalanceModifier.ForceSetBalancePositionAsync(_crosBalanceModifier.StepValueRange.CurrentStep);
            }
        }

        private void UpdateCrosBalanceModifierAvailability()
        {
            // The balance modifier only needs to know whether either side is muted, not which one.
            _crosBalanceModifier.UpdateIsAnySideMuted(_crosMuteModifier.IsHiMuted || _crosMuteModifier.IsCrosMuted);
        }

        private void OnModifierUpdated(object sender, EventArgs e)
        {
            ModifierUpdated.Notify(sender, e);
        }

        private void OnIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            IsAvailableChanged.Notify(sender, e);
        }

        private void OnErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            ErrorStateChanged.Notify(sender, e);
        }

        #endregion Methods
    }
}
