/*
 * Sends program-change commands to a connected device through the relay protocol and forwards the
 * protocol's program-change indications as relay events. Each command first checks the connection,
 * converts the relay action side (and program id, where one is given) to protocol types, awaits
 * the protocol call and wraps any WapLinkPlusException in a RelayException with the original as
 * inner exception. OnProtocolUpdating unsubscribes from the current Protocol and OnProtocolUpdated
 * subscribes to it, so the two must bracket a protocol change or handlers stay on an old instance
 * or are attached twice. Incoming indications whose side has no relay equivalent are logged and
 * dropped.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.ToggleProgram
{
	/// <summary>
	/// Provides remote control operations for toggle program handling via relay.
	/// </summary>
	public sealed class ToggleProgramRelay
		: SingleProtocolRelayBase<IRelayHiRemoteControlMasterExtension1>
		, IToggleProgramControlRelay
		, IToggleProgramNotificationRelay
	{
		public ToggleProgramRelay(ProtocolProvider.IProtocolProvider<IRelayHiRemoteControlMasterExtension1> protocolExtensionProvider)
			: base(protocolExtensionProvider)
		{
		}

		public async Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Both)
		{
			// Called before the try block, so whatever it throws reaches the caller as is, not
			// wrapped in RelayException.
			EnsureIsConnected();

			try
			{
				var halActionSide = actionSide.ToHiActionSide();
				// Asks the device to step to its next program instead of naming one.
				await Protocol.SetNextProgramAsync(halActionSide);
			}
			catch (WapLinkPlusException ex)
			{
				// Only WapLinkPlusException is wrapped; any other exception passes through
				// unchanged.
				throw new RelayException("Error while sending request.", ex);
			}
		}

		public async Task SetProgramAsync(Model.Fitting.ProgramToggleId programToggleId, ActionSide actionSide = ActionSide.Both)
		{
			EnsureIsConnected();

			try
			{
				var halActionSide = actionSide.ToHiActionSide();
				// The relay program id is converted to the protocol's end-user program id before
				// sending.
				var halProgramId = programToggleId.ToEndUserProgramId();
				await Protocol.SetProgramAsync(halProgramId, halActionSide);
			}
			catch (WapLinkPlusException ex)
			{
				throw new RelayException("Error while sending request.", ex);
			}
		}

		public async Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Both)
		{
			EnsureIsConnected();

			try
			{
				var halActionSide = actionSide.ToHiActionSide();
				// The home program is always sent as Home, whatever program the user last
				// selected.
				await Protocol.SetProgramAsync(WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Home, halActionSide);
			}
			catch (WapLinkPlusException ex)
			{
				throw new RelayException("Error while sending request.", ex);
			}
		}

		public async Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Both)
		{
			EnsureIsConnected();

			try
			{
				var halActionSide = actionSide.ToHiActionSide();
				// Same request path as SetHomeProgramAsync, with the fixed Mute program id instead
				// of Home.
				await Protocol.SetProgramAsync(WapLinkPlus.Protocols.RelayHiRemoteControl.Types.EndUserProgramId.Mute, halActionSide);
			}
			catch (WapLinkPlusException ex)
			{
				throw new RelayException("Error while sending request.", ex);
			}
		}

		public event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

		public event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;

		protected override void OnProtocolUpdating()
		{
			UnregisterForProtocolEvents();
		}

		protected override void OnProtocolUpdated()
		{
			RegisterForProtocolEvents();
		}

		private void RegisterForProtocolEvents()
		{
			// With no Protocol set nothing is subscribed; the same check guards unsubscribing.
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
				Protocol.ToggleProgramChanged -= OnToggleProgramChanged;
				Protocol.ToggleProgramMovedToNext -= OnToggleProgramMovedToNext;
			}
		}

		private void OnToggleProgramChanged(object sender, EventArgs<WapLinkPlus.Protocols.RelayHiRemoteControl.Types.IProgramChangeDescriptor> e)
		{
			// The protocol side goes through two conversions; a null result means the value has no
			// ActionSide equivalent.
			var halSides = e.Data.ActionSide.ToSides();
			var side = halSides.ToActionSide();

		    if (!side.HasValue)
		    {
                LogService.Log(this, LogSeverity.Error, "Received indication for an unknown side of '{0}' - suppressing notification of ToggleProgramChanged.", e.Data.ActionSide);
                return;
		    }

            // The program id is converted back to the relay type, so subscribers see only
            // relay-side values.
            IToggleProgramChangeDescriptor changeDescriptor = new ToggleProgramChangeDescriptor(side.Value, e.Data.ProgramToggleId.ToProgramToggleId());
            ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgramChangeDescriptor>(changeDescriptor));
		}

		private void OnToggleProgramMovedToNext(object sender, EventArgs<HiActionSide> e)
		{
			var halSides = e.Data.ToSides();
			var side = halSides.ToActionSide();

			if (!side.HasValue)
			{
                LogService.Log(this, LogSeverity.Error, "Received indication for an unknown side of '{0}' - suppressing notification of ToggleProgramChanged.", e.Data);
				return;
			}
				
			// Unlike the change handler, only the side is forwarded, since this indication carries
			// no program id.
			ToggleProgramMovedToNext.Notify(this, new EventArgs<ActionSide>(side.Value));
		}
	}
}
