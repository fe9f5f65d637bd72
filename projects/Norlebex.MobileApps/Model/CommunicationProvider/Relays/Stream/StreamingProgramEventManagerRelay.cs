/*
 * Merges two notification relays into one event source for streaming programs, forwarding most of
 * their events as they arrive, with itself as sender. Pause and resume actions are tracked per
 * stream identifier from their "-ing" event until their completion event. While one is pending for
 * an identifier, stream state changes for that identifier are logged and dropped, not queued. Its
 * own status is recomputed from both relays' statuses at construction and whenever either relay's
 * status changes.
 */
using System;
using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Lives as long as its handlers stay attached to both relays; it never unsubscribes.
    /// </summary>
    public sealed class StreamingProgramEventManagerRelay : IStreamingProgramEventManagerRelay
    {
        private readonly IStreamNotificationRelay _streamNotificationRelay;
        private readonly IUserActionStreamingProgramNotificationRelay _userActionStreamingProgramNotificationRelay;

        private RelayStatus _status;
        /// <summary>
        /// Holds at most one pending action per stream identifier, keyed by identifier, and is
        /// touched only from the relays' event handlers.
        /// </summary>
        private readonly Dictionary<byte, UserActionStreamingProgramType> _userActionInProgress = new Dictionary<byte, UserActionStreamingProgramType>();

        public StreamingProgramEventManagerRelay(IStreamNotificationRelay streamNotificationRelay, IUserActionStreamingProgramNotificationRelay userActionStreamingProgramNotificationRelay)
        {
            _streamNotificationRelay = Guard.ArgumentNotNull(streamNotificationRelay, nameof(streamNotificationRelay));
            _userActionStreamingProgramNotificationRelay = Guard.ArgumentNotNull(userActionStreamingProgramNotificationRelay, nameof(userActionStreamingProgramNotificationRelay));
            // Subscriptions come before UpdateStatus, so a relay status change after this point is
            // not missed and the initial status reflects both relays as they are now.
            RegisterForConnectedEvents();
            RegisterForFilteredEvents();
            RegisterForUnfilteredEvents();
            UpdateStatus();
        }

        public RelayStatus Status
        {
            get { return _status; }
            private set { StatusChanged.ChangeAndNotify(ref _status, value, this, new EventArgs<RelayStatus>(value)); }
        }

        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;
        public event EventHandler<EventArgs<byte>> StreamSourceAdded;
        public event EventHandler<EventArgs<byte>> StreamSourceRemoved;
        public event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;
        public event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;
        public event EventHandler StreamingEnabled;
        public event EventHandler StreamingDisabled;
        public event EventHandler<EventArgs<byte>> StreamActivated;
        public event EventHandler StreamDeactivated;
        public event EventHandler<EventArgs<byte>> StreamPaused;
        public event EventHandler<EventArgs<byte>> StreamResumed;

        private enum UserActionStreamingProgramType
        {
            Pause,
            Resume
        }

        private void UpdateStatus()
        {
            // Connected outranks Disconnected, which outranks anything else: stream relay
            // Connected with user-action relay Disconnected gives Connected; Disconnected with
            // Ready gives Disconnected; only when neither relay is Connected or Disconnected is
            // the result Ready.
            if (_streamNotificationRelay.Status == RelayStatus.Connected || _userActionStreamingProgramNotificationRelay.Status == RelayStatus.Connected)
            {
                Status = RelayStatus.Connected;
            }
            else if (_streamNotificationRelay.Status == RelayStatus.Disconnected || _userActionStreamingProgramNotificationRelay.Status == RelayStatus.Disconnected)
            {
                Status = RelayStatus.Disconnected;
            }
            else
            {
                Status = RelayStatus.Ready;
            }
        }

        private void RegisterForConnectedEvents()
        {
            // Either relay changing status recomputes the combined status from both.
            _streamNotificationRelay.StatusChanged += (s, e) => { UpdateStatus(); };
            _userActionStreamingProgramNotificationRelay.StatusChanged += (s, e) => { UpdateStatus(); };
        }

        private void RegisterForFilteredEvents()
        {
            RegisterForStreamNotificationRelayFilteredEvents();
            RegisterForUserActionStreamingProgramFilteredEvents();
        }

        private void RegisterForUnfilteredEvents()
        {
            RegisterForStreamNotificationRelayUnfilteredEvents();
            RegisterForUserActionStreamingProgramUnfilteredEvents();
        }

        private void RegisterForStreamNotificationRelayUnfilteredEvents()
        {
            // These events need no filtering and are forwarded with their original arguments, only
            // the sender replaced by this relay.
            _streamNotificationRelay.StreamSourceAdded += (s, e) => { StreamSourceAdded.Notify(this, e); };
            _streamNotificationRelay.StreamSourceRemoved += (s, e) => { StreamSourceRemoved.Notify(this, e); };
            _streamNotificationRelay.StreamCapabilitiesChanged += (s, e) => { StreamCapabilitiesChanged.Notify(this, e); };
            _streamNotificationRelay.StreamingEnabled += (s, e) => { StreamingEnabled.Notify(this, e); };
            _streamNotificationRelay.StreamingDisabled += (s, e) => { StreamingDisabled.Notify(this, e); };
        }

        private void RegisterForStreamNotificationRelayFilteredEvents()
        {
            // State changes are the only stream relay event that may be suppressed, so it goes
            // through a named handler instead of being forwarded directly.
            _streamNotificationRelay.StreamStateChanged += OnStreamStateChanged;
        }

        private void RegisterForUserActionStreamingProgramUnfilteredEvents()
        {
            _userActionStreamingProgramNotificationRelay.StreamActivated += (s, e) => { StreamActivated.Notify(this, e); };
            _userActionStreamingProgramNotificationRelay.StreamDeactivated += (s, e) => { StreamDeactivated.Notify(this, e); };
        }

        private void RegisterForUserActionStreamingProgramFilteredEvents()
        {
            // Pausing and Resuming only mark an action as pending; Paused and Resumed end it and
            // may raise the public event, carrying the result's identifier.
            _userActionStreamingProgramNotificationRelay.StreamPausing += (s, e) => { OnUserActionStarted(e.Data, UserActionStreamingProgramType.Pause); };
            _userActionStreamingProgramNotificationRelay.StreamPaused += (s, e) => { OnUserActionCompleted(e.Data, identifier => { StreamPaused.Notify(this, new EventArgs<byte>(identifier)); }); };
            _userActionStreamingProgramNotificationRelay.StreamResuming += (s, e) => { OnUserActionStarted(e.Data, UserActionStreamingProgramType.Resume); };
            _userActionStreamingProgramNotificationRelay.StreamResumed += (s, e) => { OnUserActionCompleted(e.Data, identifier => { StreamResumed.Notify(this, new EventArgs<byte>(identifier)); }); };
        }

        private void OnUserActionStarted(byte identifier, UserActionStreamingProgramType userActionType)
        {
            // The indexer overwrites, so a Resume starting while a Pause is pending for the same
            // identifier replaces it, and the first completion event then clears the entry.
            _userActionInProgress[identifier] = userActionType;
        }
        
        private void OnUserActionCompleted(UserActionStreamingProgramResult result, Action<byte> successAction)
        {
            // Removal happens before the status check so a failed action still ends suppression;
            // removing an identifier with no pending entry does nothing.
            _userActionInProgress.Remove(result.Identifier);
            // Only a successful result raises StreamPaused or StreamResumed; any other status is
            // dropped without an event.
            if (result.Status != UserActionStatus.Success) return;
            successAction.Invoke(result.Identifier);
        }

        private void OnStreamStateChanged(object sender, EventArgs<IStreamStateDescriptor> e)
        {
            // For example, after StreamPausing for identifier 3, every state change for 3 is
            // logged and discarded until StreamPaused for 3 arrives; changes for other
            // identifiers, and for 3 afterwards, are forwarded.
            if (_userActionInProgress.ContainsKey(e.Data.Identifier))
            {
                LogService.Log(this, LogSeverity.Info, "Ignoring stream state change for {0} due to outstanding '{1}' action", e.Data.Identifier, _userActionInProgress[e.Data.Identifier], default(CallerInformationSeparator), nameof(OnStreamStateChanged));
                return;
            }
            StreamStateChanged.Notify(this, e);
        }
    }
}
