/*
 * Sends program-toggle requests through a protocol extension and re-raises its program
 * notifications as model types. Each request method first checks the connection and converts the
 * ActionSide into the protocol's HiActionSide. It then awaits the protocol call and rethrows any
 * WapLinkPlusException as RelayException. Two event handlers translate protocol sides and program
 * ids back into model values. They drop any notification whose side has no ActionSide equivalent.
 * The OnProtocolUpdating and OnProtocolUpdated overrides detach the handlers from the current
 * Protocol and attach them to whatever Protocol is afterwards.
 */
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
    /// <summary>
    /// A safe wrapper around <see cref="IRelayHiRemoteControlMasterExtension1"/>. The relay does 
    /// not aggregate accessory roles, so the actions need to be sent to both sides.
    /// </summary>
    public sealed class ToggleProgramRelay : SingleProtocolRelayBase<IRelayHiRemoteControlMasterExtension1>, IToggleProgramControlRelay, IToggleProgramNotificationRelay
    {
        public ToggleProgramRelay(IProtocolProvider<IRelayHiRemoteControlMasterExtension1> protocolExtensionProvider)
            : base(protocolExtensionProvider)
        {
        }

        public event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

        public event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;

        /// <summary>
        /// Asks the device to move to its next program on the chosen sides, which are Both unless
        /// given.
        /// </summary>
        public async Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Both)
        {
            // This runs outside the try, so whatever it throws reaches the caller unwrapped. Only
            // protocol errors become RelayException.
            EnsureIsConnected();

            try
            {
                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context.
                await Protocol.SetNextProgramAsync(actionSide.ToHiActionSide()).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (WapLinkPlusException e)
            {
                // Callers see a single exception type for protocol failures, with the original
                // kept as the inner exception.
                throw new RelayException("Error while sending request.", e);
            }
        }

        /// <summary>
        /// ProgramToggleId is mapped to the protocol's EndUserProgramId. The Home and Mute methods
        /// below make the same protocol call with fixed ids instead.
        /// </summary>
        public async Task SetProgramAsync(ProgramToggleId programToggleId, ActionSide actionSide = ActionSide.Both)
        {
            EnsureIsConnected();

            try
            {
                await Protocol.SetProgramAsync(programToggleId.ToEndUserProgramId(), actionSide.ToHiActionSide()).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Both)
        {
            EnsureIsConnected();

            try
            {
                await Protocol.SetProgramAsync(EndUserProgramId.Home, actionSide.ToHiActionSide()).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        public async Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Both)
        {
            EnsureIsConnected();

            try
            {
                await Protocol.SetProgramAsync(EndUserProgramId.Mute, actionSide.ToHiActionSide()).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (WapLinkPlusException e)
            {
                throw new RelayException("Error while sending request.", e);
            }
        }

        /// <summary>
        /// Runs the unsubscribe against the Protocol that is still current. Otherwise the handlers
        /// would stay attached to it and keep firing this relay's events.
        /// </summary>
        protected override void OnProtocolUpdating()
        {
            UnregisterForProtocolEvents();
        }

        /// <summary>
        /// Subscribes to the Protocol now in place. Paired with the hook above, each protocol has
        /// the handlers attached at most once.
        /// </summary>
        protected override void OnProtocolUpdated()
        {
            RegisterForProtocolEvents();
        }

        private void RegisterForProtocolEvents()
        {
            // Protocol can be null, in which case there is nothing to attach and the call does
            // nothing.
            if (Protocol != null)
            {
                Protocol.ToggleProgramChanged += OnToggleProgramChanged;
                Protocol.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;
            }
        }

        private void UnregisterForProtocolEvents()
        {
            if (Protocol != null)
            {
                // Removing the same method groups undoes the registration. Skipping this before
                // re-registering on the same protocol would deliver each event twice.
                Protocol.ToggleProgramChanged -= OnToggleProgramChanged;
                Protocol.ToggleProgramMovedToNext -= OnToggleProgramMovedToNext;
            }
        }

        private void OnToggleProgramChanged(object sender, EventArgs<IProgramChangeDescriptor> e)
        {
            // The side goes HiActionSide → ToSides → ToActionSide. A null result means the side
            // matches no ActionSide, so the event is logged and dropped rather than raised with a
            // guessed side.
            var side = e.Data.ActionSide.ToSides().ToActionSide();

            if (side == null)
            {
                LogService.Log(this, LogSeverity.Error, "Received indication for an unknown side of '{0}' - suppressing notification of ToggleProgramChanged.", e.Data.ActionSide);
                return;
            }

            // The protocol's program id is converted back to the model ProgramToggleId and paired
            // with the resolved side.
            var descriptor = new ToggleProgramChangeDescriptor(side.Value, e.Data.ProgramToggleId.ToProgramToggleId());
            ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgramChangeDescriptor>(descriptor));

        }

        private void OnToggleProgramMovedToNext(object sender, EventArgs<HiActionSide> e)
        {
            // Same side mapping and null check as above. Here the event payload is itself the
            // HiActionSide.
            var side = e.Data.ToSides().ToActionSide();

            if (side == null)
            {
                LogService.Log(this, LogSeverity.Error, "Received indication for an unknown side of '{0}' - suppressing notification of ToggleProgramMovedToNext.", e.Data);
                return;
            }

            ToggleProgramMovedToNext.Notify(this, new EventArgs<ActionSide>(side.Value));
        }
    }
}
