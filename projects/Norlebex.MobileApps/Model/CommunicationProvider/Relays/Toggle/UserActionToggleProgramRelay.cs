/*
 * Wraps a toggle program control relay and forwards each program command to it. After a command's
 * task completes, it raises a notification event that describes the requested change. Status is
 * read directly from the wrapped relay, and the wrapped relay's StatusChanged is re-raised from
 * here. Because each event is raised only after the awaited call returns, a request that throws
 * produces no notification.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle
{
	public sealed class UserActionToggleProgramRelay : IUserActionToggleProgramControlRelay, IUserActionToggleProgramNotificationRelay
	{
		private readonly IToggleProgramControlRelay _toggleProgramControlRelay;

		public UserActionToggleProgramRelay(IToggleProgramControlRelay toggleProgramControlRelay)
		{
			// The guarded relay is assigned before RegisterEvents runs, because that method
			// subscribes to this field's StatusChanged.
			_toggleProgramControlRelay = Guard.ArgumentNotNull(toggleProgramControlRelay, "toggleProgramControlRelay");

			RegisterEvents();
		}

        public RelayStatus Status
		{
			get { return _toggleProgramControlRelay.Status; }
		}

		public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

		public async Task ToggleProgramAsync(ActionSide actionSide = ActionSide.Both)
		{
			// If the wrapped call throws, the exception propagates and ToggleProgramMovedToNext is
			// not raised.
			await _toggleProgramControlRelay.ToggleProgramAsync(actionSide);

			LogService.Log(this, LogSeverity.Debug, "Sent toggle program request, notifying ToggleProgramMovedToNext.");
			// The event carries only the side, because a toggle request names no target program.
			ToggleProgramMovedToNext.Notify(this, new EventArgs<ActionSide>(actionSide));
		}

		public async Task SetProgramAsync(ProgramToggleId programId, ActionSide actionSide = ActionSide.Both)
		{
			await _toggleProgramControlRelay.SetProgramAsync(programId, actionSide);

			var toggleProgramChangeDescriptor = new ToggleProgramChangeDescriptor(actionSide, programId);

			LogService.Log(this, LogSeverity.Debug, "Sent set toggle program request, notifying ToggleProgramChanged.");
			// The descriptor pairs the side with the id that was requested, not one confirmed by
			// the wrapped relay.
			ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgramChangeDescriptor>(toggleProgramChangeDescriptor));
		}

		public async Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.Both)
		{
			await _toggleProgramControlRelay.SetHomeProgramAsync(actionSide);

			// Home and mute reuse ToggleProgramChanged with fixed ids, so listeners handle them
			// like SetProgramAsync. For example, SetMuteProgramAsync(ActionSide.Both) reports
			// (Both, Mute).
			var toggleProgramHomeChangeDescriptor = new ToggleProgramChangeDescriptor(actionSide, ProgramToggleId.Home);

			LogService.Log(this, LogSeverity.Debug, "Sent set toggle program home request, notifying ToggleProgramChanged.");
			ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgramChangeDescriptor>(toggleProgramHomeChangeDescriptor));
		}

		public async Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.Both)
		{
			await _toggleProgramControlRelay.SetMuteProgramAsync(actionSide);

			var toggleProgramMuteChangeDescriptor = new ToggleProgramChangeDescriptor(actionSide, ProgramToggleId.Mute);

			LogService.Log(this, LogSeverity.Debug, "Sent set toggle program mute request, notifying ToggleProgramChanged.");
			ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgramChangeDescriptor>(toggleProgramMuteChangeDescriptor));
		}

		public event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

		public event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;

		private void RegisterEvents()
		{
            _toggleProgramControlRelay.StatusChanged += OnStatusChanged;
		}

        private void OnStatusChanged(object sender, EventArgs<RelayStatus> e)
        {
            // The same event args are passed on, but the sender becomes this wrapper instead of
            // the wrapped relay.
            StatusChanged.Notify(this, e);
        }
	}
}
