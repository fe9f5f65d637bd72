using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Streaming;
using System;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    ///     Communication provider relay for user actions relevant to streaming program(s).
    /// </summary>
    public sealed class UserActionStreamingProgramRelay : IUserActionStreamingProgramControlRelay, IUserActionStreamingProgramNotificationRelay
    {
        #region Private members

        /// <summary>
        /// All device traffic and the relay status go through this one relay; this class adds only
        /// the user-action notifications on top.
        /// </summary>
        private readonly IStreamControlRelay _streamControlRelay;

        #endregion

        #region Construction

        /// <summary>
        ///     Initializes an instance of the <see cref="UserActionStreamingProgramRelay" /> type.
        /// </summary>
        /// <param name="streamControlRelay">The stream control relay.</param>
        public UserActionStreamingProgramRelay(IStreamControlRelay streamControlRelay)
        {
            // The relay must be set before RegisterEvents runs, because that call subscribes to it
            // at once.
            _streamControlRelay = Guard.ArgumentNotNull(streamControlRelay, "streamControlRelay");

            // StatusChanged is forwarded for the whole life of this object, and it is never
            // unsubscribed here.
            RegisterEvents();
        }

        #endregion

        #region IRelay Members

        /// <summary>
        ///     Gets the current status of the relay.
        /// </summary>
        public RelayStatus Status
        {
            // There is no status of its own, so Status always mirrors the underlying relay at the
            // moment it is read.
            get { return _streamControlRelay.Status; }
        }

        /// <summary>
        ///     Occurs when the status of the relay has changed.
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<RelayStatus>> StatusChanged;

        #endregion

        #region IUserActionRelay Members

        /// <summary>
        ///     Occurs when a stream has been deactivated.
        ///     Only relevant if such an event was not caused by the <see cref="IUserActionRelay" /> itself.
        /// </summary>
        public event EventHandler StreamDeactivated;

        /// <summary>
        ///     Occurs when a stream has been activated.
        ///     Only relevant if such an event was not caused by the <see cref="IUserActionRelay" /> itself.
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<byte>> StreamActivated;

        /// <summary>
        ///     Occurs when a stream is about to be paused.
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<byte>> StreamPausing;

        /// <summary>
        ///     Occurs when a streaming program has been paused.
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<UserActionStreamingProgramResult>> StreamPaused;

        /// <summary>
        ///     Occurs when a stream is about to be resumed.
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<byte>> StreamResuming;

        /// <summary>
        ///     Occurs when a streaming program has been resumed.
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<UserActionStreamingProgramResult>> StreamResumed;

        /// <summary>
        ///     Requests the processing device to activate its signal stream by activating the identified streaming program.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task ActivateStreamAsync(byte streamIdentifier)
        {
            // If the request throws, the exception reaches the caller and StreamActivated is not
            // raised. Listeners only hear of requests that were sent without error.
            await _streamControlRelay.ActivateStreamAsync(streamIdentifier);

            LogService.Log(this, LogSeverity.Info, "Sent stream activation request, notifying StreamActivated.");
            StreamActivated.Notify(this, new Core.Common.Events.EventArgs<byte>(streamIdentifier));
        }

        /// <summary>
        ///     Requests the processing device to deactivate its signal stream.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task DeactivateStreamAsync()
        {
            // As with activation, a failure propagates and StreamDeactivated is then skipped.
            await _streamControlRelay.DeactivateStreamAsync();

            LogService.Log(this, LogSeverity.Info, "Sent stream deactivation request, notifying StreamDeactivated.");
            StreamDeactivated.Notify(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Requests the processing device to take an appropriate action in a phone call stream situation.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <param name="action">The phone stream call action.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action)
        {
            // No event is raised here. The paused and resumed notifications for phone streams come
            // only from PausePhoneStreamAsync and ResumePhoneStreamAsync.
            await _streamControlRelay.InitiatePhoneCallActionAsync(streamIdentifier, action);
        }

        /// <summary>
        ///     Requests the processing device to change volume.
        /// </summary>
        /// <param name="volumeDirection">The requested change direction.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task ChangeVolumeAsync(VolumeDirection volumeDirection)
        {
            await _streamControlRelay.ChangeVolumeAsync(volumeDirection);
        }

        /// <summary>
        ///     Requests the processing device to pause its signal stream - either the identified phone streaming program,
        ///     or to deactivate the requested streaming program.
        ///     The inferred action will be stored (by the communication provider) and automatically re-occur
        ///     once the 'opposite' user action will be issued - i.e. if <see cref="PauseStreamAsync" /> has been used to pause
        ///     the current stream, after a successful invocation of <see cref="IUserActionStreamingProgramControlRelay.ResumeStreamAsync" />,
        ///     the underlying implementation will automatically attempt to reactivate the requested stream.
        ///     Protocol - the same as <see cref="IUserActionStreamingProgramControlRelay.DeactivateStreamAsync" />,
        ///     except that the notification will be <see cref="StreamPaused" /> instead of <see cref="StreamDeactivated" />.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task PauseStreamAsync(byte streamIdentifier)
        {
            // StreamPausing is raised before the request, so listeners see it even when the
            // request later fails.
            StreamPausing.Notify(this, new Core.Common.Events.EventArgs<byte>(streamIdentifier));
            // The status starts as Failure and becomes Success only if the await finishes. A
            // caught RelayException therefore reports Failure instead of throwing.
            var result = UserActionStatus.Failure;
            try
            {
                // Deactivation takes no identifier. The identifier is used only in the events
                // raised around this call.
                await _streamControlRelay.DeactivateStreamAsync();
                result = UserActionStatus.Success;
            }
            catch (RelayException)
            {
            }

            // The log and StreamPaused run on success and on a RelayException alike. Any other
            // exception type skips them and reaches the caller.
            LogService.Log(this, LogSeverity.Info, "Sent stream deactivation request, notifying StreamPaused.");
            StreamPaused.Notify(this, new Core.Common.Events.EventArgs<UserActionStreamingProgramResult>(new UserActionStreamingProgramResult(streamIdentifier, result)));
        }

        /// <summary>
        ///     Requests the processing device to resume the specific streaming program,
        ///     which may have been previously paused by using <see cref="IUserActionStreamingProgramControlRelay.PauseStreamAsync" />).
        ///     Protocol - the same as <see cref="IUserActionStreamingProgramControlRelay.ActivateStreamAsync" />,
        ///     except that the notification will be <see cref="StreamResumed" /> instead of <see cref="StreamActivated" />.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task ResumeStreamAsync(byte streamIdentifier)
        {
            // StreamResuming is always raised first, whatever the outcome of the activation.
            StreamResuming.Notify(this, new Core.Common.Events.EventArgs<byte>(streamIdentifier));
            // The status stays Failure unless the activation request completes without throwing.
            var result = UserActionStatus.Failure;
            try
            {
                await _streamControlRelay.ActivateStreamAsync(streamIdentifier);
                result = UserActionStatus.Success;
            }
            catch (RelayException)
            {
            }

            // StreamResumed is raised for both outcomes, and Status tells them apart. For example,
            // a RelayException while resuming stream 3 gives (3, Failure).
            LogService.Log(this, LogSeverity.Info, "Sent stream activation request, notifying StreamResumed.");
            StreamResumed.Notify(this, new Core.Common.Events.EventArgs<UserActionStreamingProgramResult>(new UserActionStreamingProgramResult(streamIdentifier, result)));
        }

        /// <summary>
        ///     Requests the processing device to pause the phone streaming program.
        ///     Protocol - the same as <see cref="InitiatePhoneCallActionAsync" />,
        ///     except that <see cref="StreamPaused" /> will be notified.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task PausePhoneStreamAsync(byte streamIdentifier)
        {
            // The pausing event comes before the phone-call request, matching the order in
            // PauseStreamAsync.
            StreamPausing.Notify(this, new Core.Common.Events.EventArgs<byte>(streamIdentifier));
            // Only a RelayException is turned into a Failure result. Other exceptions skip
            // StreamPaused.
            var result = UserActionStatus.Failure;
            try
            {
                await _streamControlRelay.InitiatePhoneCallActionAsync(streamIdentifier, PhoneStreamCallAction.Pause);
                result = UserActionStatus.Success;
            }
            catch (RelayException)
            {
            }

            LogService.Log(this, LogSeverity.Info, "Sent stream phone call action request, notifying StreamPaused.");
            StreamPaused.Notify(this, new Core.Common.Events.EventArgs<UserActionStreamingProgramResult>(new UserActionStreamingProgramResult(streamIdentifier, result)));
        }

        /// <summary>
        ///     Requests the processing device to resume the phone streaming program,
        ///     which may have been previously paused by using <see cref="PausePhoneStreamAsync" />).
        ///     Protocol - the same as <see cref="InitiatePhoneCallActionAsync" />,
        ///     except that <see cref="StreamResumed" /> will be notified.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public async Task ResumePhoneStreamAsync(byte streamIdentifier)
        {
            // StreamResuming is raised before the request and does not depend on its result.
            StreamResuming.Notify(this, new Core.Common.Events.EventArgs<byte>(streamIdentifier));
            // The status stays Failure unless the phone-call request completes without throwing.
            var result = UserActionStatus.Failure;
            try
            {
                await _streamControlRelay.InitiatePhoneCallActionAsync(streamIdentifier, PhoneStreamCallAction.Pause);
                result = UserActionStatus.Success;
            }
            catch (RelayException)
            {
            }

            // StreamResumed is raised after a success or a caught RelayException, carrying the
            // same identifier that was passed in.
            LogService.Log(this, LogSeverity.Info, "Sent stream phone call action request, notifying StreamResumed.");
            StreamResumed.Notify(this, new Core.Common.Events.EventArgs<UserActionStreamingProgramResult>(new UserActionStreamingProgramResult(streamIdentifier, result)));
        }

        #endregion

        #region Event Handling

        private void RegisterEvents()
        {
            // Only StatusChanged is forwarded. The stream events above are raised by this class's
            // own methods.
            _streamControlRelay.StatusChanged += OnStatusChanged;
        }

        private void OnStatusChanged(object sender, Core.Common.Events.EventArgs<RelayStatus> e)
        {
            // The sender is changed to this relay, but the underlying relay's event args are
            // passed on unchanged.
            StatusChanged.Notify(this, e);
        }

        #endregion
    }
}
