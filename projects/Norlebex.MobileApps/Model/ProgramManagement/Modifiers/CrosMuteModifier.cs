namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using System;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
    using Norlebex.MobileApps.Model.Common.Modifiers;

    /// <summary>
    /// Provides the modifier for sending commands that mute particular hearing instruments e.g. Hi, Cros, Hi and Cros at once.
    /// </summary>
    public class CrosMuteModifier : ConnectedRelayModifierBase<ICrosMuteRelay>, ICrosMuteModifier
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteModifier"/> class.
        /// </summary>
        /// <param name="crosMuteRelay">The cros mute relay. Cannot be <c>null</c> </param>
        /// <param name="canMicBeMuted">if <c>true</c> the modifier will be available (if relay is in the right state).</param>
        public CrosMuteModifier(ICrosMuteRelay crosMuteRelay, bool canMicBeMuted)
            : base(crosMuteRelay)
        {
            // The base constructor also receives the relay; it is kept here too for the mute
            // calls.
            _crosMuteRelay = Guard.ArgumentNotNull(crosMuteRelay, "crosMuteRelay");
            _canMicBeMuted = canMicBeMuted;

            // A new instance starts with both sides unmuted; the setters raise an update only on a
            // change, so these calls notify nothing here.
            IsHiMuted = false;
            IsCrosMuted = false;

            // Availability depends on _canMicBeMuted, so it is computed only after that field is
            // set.
            UpdateIsAvailable();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteModifier"/> class.
        /// </summary>
        protected CrosMuteModifier()
        {
        }

        #endregion Constructors and Destructors

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether hearing instrument is muted.
        /// </summary>
        public bool IsHiMuted
        {
            get
            {
                return _isHiMuted;
            }

            private set
            {
                if (_isHiMuted != value)
                {
                    _isHiMuted = value;
                    NotifyModifierUpdated();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the remote microphone is muted.
        /// </summary>
        public bool IsCrosMuted
        {
            get
            {
                return _isCrosMuted;
            }

            private set
            {
                if (_isCrosMuted != value)
                {
                    _isCrosMuted = value;
                    NotifyModifierUpdated();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the microphone can be muted.
        /// </summary>
        public bool SupportsMuting
        {
            get
            {
                return _canMicBeMuted;
            }
        }

        /// <summary>
        /// Returns the NullInstance.
        /// </summary>
        public static ICrosMuteModifier NullInstance
        {
            get
            {
                return NullInstanceBackingValue;
            }
        }

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Asynchronously mutes the microphones of the hearing instrument.
        /// </summary>
        /// <remarks>
        /// Task has finished execution and returned results when the awaiter <see cref="Task.IsCompleted" /> property mutes <c>true</c>.
        /// In the case of the exceptions are captured and the <see cref="Task.Exception"/> contains a thrown exception.
        /// </remarks>
        public async Task MuteHiSideAsync()
        {
            // Only one side may be muted at a time: muting the hearing instrument side is refused
            // while the cros side is muted, and the call then returns without doing anything.
            if (IsAvailable && !IsHiMuted && !IsCrosMuted)
            {
                try
                {
                    // The muted state is set only after the relay confirms. A RelayException
                    // leaves the state unchanged, and the failure is logged rather than thrown, so
                    // callers must re-read the state afterwards.
                    await _crosMuteRelay.MuteHiAsync();
                    IsHiMuted = true;
                }
                catch (RelayException ex)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while sending MuteHi request: {0}", ex);
                }
            }
        }

        /// <summary>
        /// Asynchronously unmutes the microphones of the hearing instrument.
        /// </summary>
        /// <returns>
        /// New task.
        /// </returns>
        /// <remarks>
        /// Task has finished execution and returned results when the awaiter <see cref="Task.IsCompleted" /> property mutes <c>true</c>.
        /// In the case of the exceptions are captured and the <see cref="Task.Exception"/> contains a thrown exception.
        /// </remarks>
        public Task UnmuteHiSideAsync()
        {
            // Unmuting sends no relay command; it only clears the local flag, and it completes
            // synchronously.
            if (!IsAvailable || !IsHiMuted)
            {
                return Task.FromResult<object>(null);
            }

            IsHiMuted = false;

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Asynchronously mutes the microphones of the remote microphone.
        /// </summary>
        /// <returns>
        /// New task.
        /// </returns>
        /// <remarks>
        /// Task has finished execution and returned results when the awaiter <see cref="Task.IsCompleted" /> property mutes <c>true</c>.
        /// In the case of the exceptions are captured and the <see cref="Task.Exception"/> contains a thrown exception.
        /// </remarks>
        public async Task MuteCrosSideAsync()
        {
            // Mirrors the hearing instrument check: the cros side cannot be muted while the
            // hearing instrument side is muted.
            if (IsAvailable && !IsCrosMuted && !IsHiMuted)
            {
                try
                {
                    await _crosMuteRelay.MuteCrosAsync();
                    IsCrosMuted = true;
                }
                catch (RelayException ex)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while sending MuteHi request: {0}", ex);
                }
            }
        }

        /// <summary>
        /// Asynchronously unmutes the microphones of the remote microphone.
        /// </summary>
        /// <returns>
        /// New task.
        /// </returns>
        /// <remarks>
        /// Task has finished execution and returned results when the awaiter <see cref="Task.IsCompleted" /> property mutes <c>true</c>.
        /// In the case of the exceptions are captured and the <see cref="Task.Exception"/> contains a thrown exception.
        /// </remarks>
        public Task UnmuteCrosSideAsync()
        {
            if (!IsAvailable || !IsCrosMuted)
            {
                return Task.FromResult<object>(null);
            }

            IsCrosMuted = false;

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Resets the current state of the object back (for example, when a new connection is established, then we are forcing to
        /// starts a new Cros mute session as well).
        /// </summary>
        public override void ResetState()
        {
            // The setters notify only when a value changes, so the explicit notification below
            // ensures subscribers are told even when both sides were already unmuted.
            IsHiMuted = false;
            IsCrosMuted = false;
            NotifyModifierUpdated();
        }

        /// <summary>
        /// Gets the value indicating whether the modifier is available.
        /// </summary>
        /// <returns>
        /// True if the modifier is available, otherwise false.
        /// </returns>
        protected override bool GetIsAvailable()
        {
            // Even when the relay base reports that it is available, the modifier stays
            // unavailable if the microphone cannot be muted.
            return base.GetIsAvailable() && _canMicBeMuted;
        }

        #endregion Public Methods and Operators

        #region Private Fields

        /// <summary>
        /// Built with the parameterless constructor, so it has no relay and _canMicBeMuted is
        /// false.
        /// </summary>
        private static readonly CrosMuteModifier NullInstanceBackingValue = new CrosMuteModifier();

        private readonly ICrosMuteRelay _crosMuteRelay;

        private readonly bool _canMicBeMuted;

        private bool _isHiMuted;

        private bool _isCrosMuted;

        #endregion Private Fields
    }
}
