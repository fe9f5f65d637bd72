/*
 * Tracks whether the microphone is muted for a program and sends mute requests through an
 * IMuteRelay. A mute request is checked against IsAvailable and forwarded to the relay. The local
 * flag changes only after the relay call returns, through UpdateIsMuted, which raises the
 * modifier-updated notification only when the value actually changes. ResetState returns the flag
 * to the default given at construction through the same path.
 */
using System;
using System.Threading.Tasks;

using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public class MuteModifier : ConnectedRelayModifierBase<IMuteRelay>, IMuteModifier
    {
        /// <summary>
        /// Built with the protected constructor, so _canMicBeMuted is false, IsAvailable is always
        /// false and both SetIsMutedAsync overloads do nothing.
        /// </summary>
        private static readonly MuteModifier NullInstanceBackingValue = new MuteModifier();

        private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;
        private readonly bool _canMicBeMuted;
        private readonly bool _isMutedDefaultValue;
        private bool _isMuted;

        protected MuteModifier()
        {
            _isMuted = false;
            _canMicBeMuted = false;
        }

        public MuteModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IMuteRelay muteRelay,
            bool canMicBeMuted,
            bool isMutedDefaultValue) : base(muteRelay)
        {
            _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            _canMicBeMuted = canMicBeMuted;
            _isMutedDefaultValue = isMutedDefaultValue;

            // Assigned straight to the property rather than through UpdateIsMuted, so construction
            // raises no update notification.
            IsMuted = isMutedDefaultValue;
        }

        public override bool IsAvailable
        {
            // Requires both the base availability and the mute capability passed at construction.
            get { return base.IsAvailable && _canMicBeMuted; }
        }

        public override void ResetState()
        {
            UpdateIsMuted(_isMutedDefaultValue);
        }

        public bool SupportsMuting => _canMicBeMuted;

        public bool IsMuted
        {
            get { return _isMuted; }
            set { _isMuted = value; }
        }

        public async Task SetIsMutedAsync(bool enableMute)
        {
            if (IsAvailable)
            {
                await SetIsMutedAsync(enableMute, _actionSideDescriptor.ExecutionActionSide);
            }
        }

        /// <summary>
        /// Awaits the relay before touching state. A RelayException is logged as a warning and
        /// leaves IsMuted unchanged, while any other exception propagates to the caller.
        /// </summary>
        public async Task SetIsMutedAsync(bool enableMute, ActionSide actionSide)
        {
            if (IsAvailable)
            {
                try
                {
                    await Relay.MuteMicAsync(enableMute, actionSide);
                    UpdateIsMuted(enableMute);
                }
                catch (RelayException relayException)
                {
                    LogService.Log(
                        this,
                        LogSeverity.Warning,
                        "Error while sending MuteMic request: {0}",
                        relayException);
                }
            }
        }

        public static IMuteModifier NullInstance => NullInstanceBackingValue;

        private void UpdateIsMuted(bool newIsMuted)
        {
            // Skipping equal values avoids a notification when, for example, the relay confirms a
            // state that is already recorded.
            if (_isMuted != newIsMuted)
            {
                IsMuted = newIsMuted;
                NotifyModifierUpdated();
            }
        }
    }
}
