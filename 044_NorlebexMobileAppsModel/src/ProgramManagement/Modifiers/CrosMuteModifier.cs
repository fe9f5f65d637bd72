using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Defines the cros mute handling
    /// </summary>
    public class CrosMuteModifier : 
        ConnectedRelayModifierBase<ICrosMuteRelay>, 
        ICrosMuteModifier
    {
        private readonly ICrosMuteRelay _crosMuteRelay;
        private readonly bool _canMicBeMuted;
        /// <summary>
        /// Built with the parameterless constructor, so it has no relay, muting is unsupported, and
        /// both sides read as unmuted.
        /// </summary>
        private static readonly CrosMuteModifier NullInstanceBackingValue = new CrosMuteModifier();

        private bool _isHiMuted;
        private bool _isCrosMuted;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteModifier" /> class.
        /// </summary>
        protected CrosMuteModifier()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrosMuteModifier"/> class.
        /// </summary>
        /// <param name="crosMuteRelay">The cros mute relay.</param>
        /// <param name="canMicBeMuted">if set to <c>true</c> [mic can be muted].</param>
        /// <exception cref="System.ArgumentNullException">crosMuteRelay</exception>
        public CrosMuteModifier(ICrosMuteRelay crosMuteRelay, bool canMicBeMuted)
            : base(crosMuteRelay)
        {
            _crosMuteRelay = Guard.ArgumentNotNull(crosMuteRelay, nameof(crosMuteRelay));
            // When false the modifier is never available, whatever the link state, and every mute
            // or unmute call does nothing.
            _canMicBeMuted = canMicBeMuted;

            // Both flags are set before availability is computed, so nothing sees an available
            // modifier with unset state.
            IsHiMuted = false; // set all state variables before making it available
            IsCrosMuted = false;

            UpdateIsAvailable();
        }
        #endregion Constructors
        
        #region ConnectedRelayModifierBase Members

        /// <summary>
        /// Gets a value indicating whether this modifier is available.
        /// </summary>
        /// <returns><c>true</c> if this instance is available ; otherwise <c>false</c>.</returns>
        protected override bool GetIsAvailable()
        {
            // Requires both the link availability from the base and the fitted ability to mute the
            // microphone.
            return base.GetIsAvailable() && _canMicBeMuted;
        }

        #endregion ConnectedRelayModifierBase Members

        #region IModifier Members

        /// <see cref="IModifier.ResetState"/>
        public override void ResetState()
        {
            // Clears only local flags; no request is sent to the device.
            IsHiMuted = false;
            IsCrosMuted = false;
            // Sent even when neither flag changed, so a reset always produces at least one update.
            NotifyModifierUpdated();
        }

        #endregion IModifier Members

        #region ICrosMuteModifier Members

        /// <see cref="ICrosMuteModifier.IsHiMuted"/>
        public bool IsHiMuted
        {
            get { return _isHiMuted; }
            private set
            {
                // Notifies only on a real change, so setting the same value twice raises no
                // update.
                if (_isHiMuted != value)
                {
                    _isHiMuted = value;
                    NotifyModifierUpdated();
                }
            }
        }

        /// <see cref="ICrosMuteModifier.IsCrosMuted"/>
        public bool IsCrosMuted
        {
            get { return _isCrosMuted; }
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
        /// Gets a value indicating whether this instance supports muting
        /// </summary>
        /// <value><c>true</c> if this instance supports muting; otherwise, <c>false</c>.</value>
        public bool SupportsMuting
        {
            get
            {
                return _canMicBeMuted;
            }
        }

        /// <see cref="ICrosMuteModifier.MuteHiSideAsync"/>
        public async Task MuteHiSideAsync()
        {
            // The two sides are mutually exclusive: a side is muted only when neither side is
            // muted yet.
            if (IsAvailable && !IsHiMuted && !IsCrosMuted)
            {
                try
                {
                    await _crosMuteRelay.MuteHiAsync();
                    // Set only after the relay call returns; on a relay failure the flag stays
                    // false and the error is only logged.
                    IsHiMuted = true;
                }
                catch (RelayException ex)
                {
                    // Only relay errors are caught; any other exception from the relay reaches the
                    // caller.
                    this.Log(LogSeverity.Error, "Error while sending MuteHi request: {0}", ex);
                }
            }
        }

        /// <see cref="ICrosMuteModifier.UnmuteHiSideAsync"/>
        public Task UnmuteHiSideAsync()
        {
            // Unmuting changes only the local flag and sends nothing to the device, so it
            // completes at once.
            if (IsAvailable && IsHiMuted)
            {
                IsHiMuted = false;
            }
            return Task.FromResult<object>(null);
        }

        /// <see cref="ICrosMuteModifier.MuteCrosSideAsync"/>
        public async Task MuteCrosSideAsync()
        {
            // Refused while the hi-side is muted, mirroring the hi-side rule.
            if (IsAvailable && !IsCrosMuted && !IsHiMuted)
            {
                try
                {
                    await _crosMuteRelay.MuteCrosAsync();
                    // As with the hi-side, the flag changes only after the request succeeded.
                    IsCrosMuted = true;
                }
                catch (RelayException ex)
                {
                    this.Log(LogSeverity.Error, "Error while sending MuteHi request: {0}", ex);
                }
            }
        }

        /// <see cref="ICrosMuteModifier.UnmuteCrosSideAsync"/>
        public Task UnmuteCrosSideAsync()
        {
            // Like the hi-side unmute, nothing goes to the device and the task is already
            // complete.
            if (IsAvailable && IsCrosMuted)
            {
                IsCrosMuted = false;
            }
            return Task.FromResult<object>(null);
        }

        #endregion ICrosMuteModifier Members

        /// <summary>
        /// Gets a null instance.
        /// </summary>
        /// <value>A null instance.</value>
        public static ICrosMuteModifier NullInstance => NullInstanceBackingValue;
    }
}
