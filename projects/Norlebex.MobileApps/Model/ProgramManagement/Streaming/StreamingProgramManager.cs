/*
 * Keeps an observable list of streaming programs in step with a relay's stream notifications, and
 * re-raises those notifications as program-level events. Each relay or operation event arrives in
 * an async handler that takes _asyncLock. The handler asks a remove, update or synchronize
 * operation for a ProgramCollectionChangedDescriptor and passes it to ProcessResult, which edits
 * _availableStreamingPrograms and raises the Added, Removed, Updated, Paused or Resumed events. A
 * full synchronization starts lazily in the background whenever HasProgramData or
 * AvailablePrograms is read, until one pass finishes while program data is available. When data is
 * lost, the list is cleared and synchronization is reset, so it runs again once data returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    public sealed class StreamingProgramManager : IStreamingProgramManager
    {
        /// <summary>
        /// The collection handed out by AvailablePrograms. It is changed only in ProcessAdd and
        /// ProcessRemove, and every caller shown reaches those while holding _asyncLock.
        /// </summary>
        private readonly BulkObservableCollection<IStreamingProgram> _availableStreamingPrograms = new BulkObservableCollection<IStreamingProgram>();
        private readonly IStreamingProgramEventManagerRelay _streamingProgramEventManagerRelay;
        private readonly IStreamingProgramManagerRemoveOperation _streamingProgramManagerRemoveOperation;
        private readonly IStreamingProgramManagerUpdateOperation _streamingProgramManagerUpdateOperation;
        private readonly IStreamingProgramManagerSynchronizeOperation _streamingProgramManagerSynchronizeOperation;
        /// <summary>
        /// Serializes every relay handler, the full synchronization and the clear, so descriptors
        /// are applied to the list one at a time.
        /// </summary>
        private readonly AsyncLock _asyncLock = new AsyncLock();
        /// <summary>
        /// Built once by the factory and returned by NullProgramInstance; it is never put into the
        /// list.
        /// </summary>
        private readonly IStreamingProgram _nullStreamingProgram;
        private IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Cached result of IsStreamingProgramDataAvailable. The HasProgramData setter compares
        /// against it, so only a real change starts a synchronization or a clear.
        /// </summary>
        private bool _hasProgramData;
        /// <summary>
        /// Becomes true only when a full synchronization finishes while _hasProgramData is true. It
        /// is reset when data is lost, so the next property read synchronizes again.
        /// </summary>
        private bool _isSynchronized;
        
        public StreamingProgramManager(IStreamingProgramEventManagerRelay streamingProgramEventManagerRelay, IStreamingProgramFactory streamingProgramFactory, IStreamingProgramManagerRemoveOperation streamingProgramManagerRemoveOperation, IStreamingProgramManagerUpdateOperation streamingProgramManagerUpdateOperation, IStreamingProgramManagerSynchronizeOperation streamingProgramManagerSynchronizeOperation, IDefaultAnalyticsLogger analyticsLogger)
        {
            _streamingProgramEventManagerRelay = Guard.ArgumentNotNull(streamingProgramEventManagerRelay, "streamingProgramEventManagerRelay");
            // The factory is checked but is used only below, to create the null program; it is not
            // kept.
            Guard.ArgumentNotNull(streamingProgramFactory, "streamingProgramFactory");
            _streamingProgramManagerRemoveOperation = Guard.ArgumentNotNull(streamingProgramManagerRemoveOperation, "streamingProgramManagerRemoveOperation");
            _streamingProgramManagerUpdateOperation = Guard.ArgumentNotNull(streamingProgramManagerUpdateOperation, "streamingProgramManagerUpdateOperation");
            _streamingProgramManagerSynchronizeOperation = Guard.ArgumentNotNull(streamingProgramManagerSynchronizeOperation, "streamingProgramManagerSynchronizeOperation");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _nullStreamingProgram = streamingProgramFactory.CreateNullStreamingProgram();

            // Writes the field, not the property, so construction raises no HasProgramDataChanged
            // and starts no synchronization.
            _hasProgramData = IsStreamingProgramDataAvailable();

            // Subscribes last, after every field is set, so any handler that runs finds the
            // instance fully built.
            RegisterForEvents();
        }
        
        public bool HasProgramData
        {
            get
            {
                // Reading the flag also starts a background synchronization if none has completed
                // yet. The value returned is the current flag and does not wait for that run.
                InitiateSynchronizeOperation();
                return _hasProgramData;
            }
            private set
            {
                // Repeated notifications with the same availability are ignored, so a second
                // identical status neither restarts synchronization nor re-raises the event.
                if (value == _hasProgramData)
                {
                    return;
                }

                _hasProgramData = value;

                if (_hasProgramData)
                {
                    // Synchronization is started before the event, but the event fires without
                    // waiting for it, so handlers may still see the earlier list.
                    InitiateSynchronizeOperation();
                    HasProgramDataChanged.Notify(this, EventArgs.Empty);
                }
                else
                {
                    // Reset at once so later reads stop treating the list as synchronized. The
                    // clear itself runs asynchronously, and a failure is only logged.
                    _isSynchronized = false;
                    ClearAllProgramsAndNotifyAsync().ContinueWith(task =>
                    {
                        LogService.Log(this, LogSeverity.Error, "Clearing programs failed: {0}", task.Exception.Flatten());
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }
            }
        }
        
        public IReadOnlyObservableCollection<IStreamingProgram> AvailablePrograms
        {
            get
            {
                // Returns the live collection immediately; its contents change when the background
                // synchronization applies its result.
                InitiateSynchronizeOperation();
                return _availableStreamingPrograms;
            }
        }
        
        public IStreamingProgram NullProgramInstance
        {
            get
            {
                return _nullStreamingProgram;
            }
        }
        
        public event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramUpdated;
        
        public event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramRemoved;
        
        public event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramAdded;
        
        public event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramPaused;
        
        public event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramResumed;
        
        public event EventHandler<EventArgs<IStreamingProgram>> StreamingProgramActivated;
        
        public event EventHandler StreamingProgramDeactivated;

        public event EventHandler HasProgramDataChanged;

        /// <summary>
        /// Wired to both the relay's StatusChanged and the synchronize operation's
        /// CanSynchronizeChanged, the two inputs of IsStreamingProgramDataAvailable. Assigning the
        /// property runs the setter's synchronize-or-clear logic.
        /// </summary>
        private void OnStreamingProgramAvailabilityChanged(object sender, EventArgs e)
        {
            LogService.Log(this, LogSeverity.Info, "Notified streaming program availability has changed.");
            HasProgramData = IsStreamingProgramDataAvailable();
        }

        private async void OnStreamSourceAdded(object sender, EventArgs<byte> e)
        {
            // The lock makes a source that is added during a full synchronization wait for it. Its
            // single-program result is then applied to the finished list.
            using (await _asyncLock.LockAsync())
            {
                // Only the new stream id is synchronized, and whatever descriptor comes back goes
                // through ProcessResult, where an action of None changes nothing.
                var result = await _streamingProgramManagerSynchronizeOperation.SynchronizeSingleAsync(e.Data);
                ProcessResult(result);
            }
        }

        private async void OnStreamSourceRemoved(object sender, EventArgs<byte> e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream source removed notification for stream id: {0}", e.Data);

            using (await _asyncLock.LockAsync())
            {
                // A removal for an id that is not in the list, for example one never synchronized,
                // is ignored.
                var removedStreamingProgram = _availableStreamingPrograms.FirstOrDefault(p => p.Identifier == e.Data);
                if (removedStreamingProgram != null)
                {
                    var result = _streamingProgramManagerRemoveOperation.Remove(removedStreamingProgram);
                    ProcessResult(result);
                }
            }
        }

        private async void OnStreamStateChanged(object sender, EventArgs<IStreamStateDescriptor> e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream source state changed notification for stream {0}", e.Data);

            using (await _asyncLock.LockAsync())
            {
                var updatedStreamingProgram = _availableStreamingPrograms.FirstOrDefault(p => p.Identifier == e.Data.Identifier);
                if (updatedStreamingProgram != null)
                {
                    // Runs before the update operation and compares the program's own
                    // HandsFreeProfileState with the incoming descriptor's. A switch between
                    // headset and phone audio therefore raises Paused or Resumed ahead of any
                    // Updated event.
                    ProcessHandsFreeProfileStateOnUpdate(updatedStreamingProgram, e.Data);
                    var result = _streamingProgramManagerUpdateOperation.Update(updatedStreamingProgram, e.Data);
                    ProcessResult(result);
                }
            }
        }

        private async void OnStreamCapabilitiesChanged(object sender, EventArgs<IStreamCapabilitiesDescriptor> e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream source state changed notification for stream {0}", e.Data);

            using (await _asyncLock.LockAsync())
            {
                // Same lookup as for state changes, but capability changes skip the hands-free
                // check.
                var updatedStreamingProgram = _availableStreamingPrograms.FirstOrDefault(p => p.Identifier == e.Data.Identifier);
                if (updatedStreamingProgram != null)
                {
                    var result = _streamingProgramManagerUpdateOperation.Update(updatedStreamingProgram, e.Data);
                    ProcessResult(result);
                }
            }
        }

        private async void OnStreamingProgramDeactivated(object sender, EventArgs e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream deactivated notification for active stream");

            using (await _asyncLock.LockAsync())
            {
                // No program is looked up. The lock only orders this event after any change that
                // is already being applied.
                StreamingProgramDeactivated.Notify(this, EventArgs.Empty);
            }
        }
        
        private async void OnStreamingProgramActivated(object sender, EventArgs<byte> e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream activated notification for stream id: {0}", e.Data);

            using (await _asyncLock.LockAsync())
            {
                // Activation, pause and resume notifications for ids not in the list raise
                // nothing.
                var streamingProgram = _availableStreamingPrograms.FirstOrDefault(p => p.Identifier == e.Data);
                if (streamingProgram != null)
                {
                    StreamingProgramActivated.Notify(this, new EventArgs<IStreamingProgram>(streamingProgram));
                }
            }
        }
        
        private async void OnStreamingProgramPaused(object sender, EventArgs<byte> e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream paused notification for stream id: {0}", e.Data);

            using (await _asyncLock.LockAsync())
            {
                var streamingProgram = _availableStreamingPrograms.FirstOrDefault(p => p.Identifier == e.Data);
                if (streamingProgram != null)
                {
                    StreamingProgramPaused.Notify(this, new EventArgs<IStreamingProgram>(streamingProgram));
                }
            }
        }

        private async void OnStreamingProgramResumed(object sender, EventArgs<byte> e)
        {
            LogService.Log(this, LogSeverity.Info, "Received stream resumed notification for stream id: {0}", e.Data);

            using (await _asyncLock.LockAsync())
            {
                var streamingProgram = _availableStreamingPrograms.FirstOrDefault(p => p.Identifier == e.Data);
                if (streamingProgram != null)
                {
                    StreamingProgramResumed.Notify(this, new EventArgs<IStreamingProgram>(streamingProgram));
                }
            }
        }

        /// <summary>
        /// Each handler is attached once, here, and this class never detaches any of them.
        /// </summary>
        private void RegisterForEvents()
        {
            RegisterForStreamRelayNotificationEvents();
            RegisterForUserActionStreamRelayNotificationEvents();
            RegisterForOperationEvents();
        }

        private void RegisterForUserActionStreamRelayNotificationEvents()
        {
            _streamingProgramEventManagerRelay.StreamActivated += OnStreamingProgramActivated;
            _streamingProgramEventManagerRelay.StreamDeactivated += OnStreamingProgramDeactivated;
            _streamingProgramEventManagerRelay.StreamPaused += OnStreamingProgramPaused;
            _streamingProgramEventManagerRelay.StreamResumed += OnStreamingProgramResumed;
        }
        
        private void RegisterForStreamRelayNotificationEvents()
        {
            _streamingProgramEventManagerRelay.StatusChanged += OnStreamingProgramAvailabilityChanged;
            _streamingProgramEventManagerRelay.StreamSourceAdded += OnStreamSourceAdded;
            _streamingProgramEventManagerRelay.StreamSourceRemoved += OnStreamSourceRemoved;
            _streamingProgramEventManagerRelay.StreamStateChanged += OnStreamStateChanged;
            _streamingProgramEventManagerRelay.StreamCapabilitiesChanged += OnStreamCapabilitiesChanged;
        }
        
        private void RegisterForOperationEvents()
        {
            _streamingProgramManagerSynchronizeOperation.CanSynchronizeChanged += OnStreamingProgramAvailabilityChanged;
        }
        
        private bool IsStreamingProgramDataAvailable()
        {
            // True only when the relay is Connected and the synchronize operation can synchronize.
            // Either one turning false empties the list through the HasProgramData setter.
            return _streamingProgramEventManagerRelay.Status == RelayStatus.Connected && _streamingProgramManagerSynchronizeOperation.CanSynchronize;
        }

        private void ProcessResult(ProgramCollectionChangedDescriptor<IStreamingProgram> result)
        {
            // None returns with no events. Reset is split into three passes in a fixed order:
            // updates, then removals, then additions, so handlers see every removal of the pass
            // before its additions.
            switch (result.Action)
            {
                case ProgramCollectionChangedAction.None:
                    return;
                case ProgramCollectionChangedAction.Update:
                    ProcessResult(result.Action, result.UpdatedItems);
                    break;
                case ProgramCollectionChangedAction.Add:
                    ProcessResult(result.Action, result.AddedItems);
                    break;
                case ProgramCollectionChangedAction.Remove:
                    ProcessResult(result.Action, result.RemovedItems);
                    break;
                case ProgramCollectionChangedAction.Reset:
                    ProcessResult(ProgramCollectionChangedAction.Update, result.UpdatedItems);
                    ProcessResult(ProgramCollectionChangedAction.Remove, result.RemovedItems);
                    ProcessResult(ProgramCollectionChangedAction.Add, result.AddedItems);
                    break;
                default:
                    // Reached for any action value not handled above.
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "Unknown collection change action of '{0}'.", result.Action));
            }
        }
        
        private void ProcessResult(ProgramCollectionChangedAction action, IEnumerable<IStreamingProgram> streamingPrograms)
        {
            // Only the overload above calls this, with Update, Add or Remove. Reset is never
            // passed here and would reach the default case and throw.
            switch (action)
            {
                case ProgramCollectionChangedAction.None:
                    return;
                case ProgramCollectionChangedAction.Update:
                    ProcessUpdate(streamingPrograms);
                    break;
                case ProgramCollectionChangedAction.Add:
                    ProcessAdd(streamingPrograms);
                    break;
                case ProgramCollectionChangedAction.Remove:
                    ProcessRemove(streamingPrograms);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "Unknown collection change action of '{0}'.", action));
            }
        }

        private void ProcessUpdate(IEnumerable<IStreamingProgram> streamingPrograms)
        {
            // Every updated program raises Updated, but pause or resume analytics are logged only
            // for an active program, chosen by IsPaused. For example, an active, paused program
            // logs a pause event and then raises Updated.
            foreach (var updatedProgram in streamingPrograms)
            {
                // streaming program Play/Pause state change logging
                if (updatedProgram.IsActive)
                {
                    if (!updatedProgram.IsPaused)
                    {
                        LogStreamingProgramResumeEvent(updatedProgram);
                    }
                    else
                    {
                        LogStreamingProgramPauseEvent(updatedProgram);
                    }
                }
                
                StreamingProgramUpdated.Notify(this, new EventArgs<IStreamingProgram>(updatedProgram));
            }
        }

        private void ProcessAdd(IEnumerable<IStreamingProgram> streamingPrograms)
        {
            // Analytics Logging
            LogStreamingProgramAvailableEvents(streamingPrograms);
            
            //Remove programs that exist in a different stream state
            var programsWithDifferentStreamState = _availableStreamingPrograms.Join(streamingPrograms, existingProgram => existingProgram.Identifier, newProgram => newProgram.Identifier, (existingProgram, newProgram) => newProgram).ToList();

            foreach (var updatedProgram in programsWithDifferentStreamState)
            {                               
                // Looks up the listed entry by identifier; Single throws if the list holds no
                // entry, or more than one, with that id.
                var existingStreamProgram = _availableStreamingPrograms.Single(p => p.Identifier == updatedProgram.Identifier);
                _availableStreamingPrograms.Remove(existingStreamProgram);
                StreamingProgramRemoved.Notify(this, new EventArgs<IStreamingProgram>(existingStreamProgram));
            }

            //Add the new streaming program
            _availableStreamingPrograms.AddRange(streamingPrograms);
            // Added is raised per program only after the whole range is in the list, so each
            // handler already sees all of the new programs.
            foreach (var p in streamingPrograms)
            {
                LogService.Log(this, LogSeverity.Debug, "streaming program state: {0}", p.StreamState);
                StreamingProgramAdded.Notify(this, new EventArgs<IStreamingProgram>(p));
            }

            //Notifies that the streaming program is paused.
            ProcessHandsFreeProfileStateOnAdd(streamingPrograms);
        }

        /// <summary>
        /// Absence analytics are logged for the whole batch before any program leaves the list.
        /// Each removal then raises Removed with the same instance.
        /// </summary>
        private void ProcessRemove(IEnumerable<IStreamingProgram> streamingPrograms)
        {
            // Analytics Logging
            LogStreamingProgramAbsenseEvents(streamingPrograms);
            
            foreach (var p in streamingPrograms)
            {
                _availableStreamingPrograms.Remove(p);
                StreamingProgramRemoved.Notify(this, new EventArgs<IStreamingProgram>(p));
            }
        }

        private void ProcessHandsFreeProfileStateOnUpdate(IStreamingProgram streamingProgram, IStreamStateDescriptor stateDescriptor)
        {
            var existingHandsFreeState = streamingProgram.HandsFreeProfileState;
            var handsFreeState = stateDescriptor.HandsFreeProfileState;
            // Only the two switches between HsAudioActive and PhoneAudioActive matter. Headset to
            // phone raises Paused, phone to headset raises Resumed, and any other pair raises
            // nothing.
            if (existingHandsFreeState == HandsFreeProfileState.HsAudioActive && handsFreeState == HandsFreeProfileState.PhoneAudioActive)
            {
                StreamingProgramPaused.Notify(this, new EventArgs<IStreamingProgram>(streamingProgram));
            }

            if (existingHandsFreeState == HandsFreeProfileState.PhoneAudioActive && handsFreeState == HandsFreeProfileState.HsAudioActive)
            {
                StreamingProgramResumed.Notify(this, new EventArgs<IStreamingProgram>(streamingProgram));
            }
        }
        
        /// <summary>
        /// A program that arrives while phone audio is active gets Paused right after its Added
        /// event, because there is no earlier state to compare with.
        /// </summary>
        private void ProcessHandsFreeProfileStateOnAdd(IEnumerable<IStreamingProgram> addedStreamingPrograms)
        {
            foreach (var streamingProgram in addedStreamingPrograms)
            {
                if (streamingProgram.HandsFreeProfileState == HandsFreeProfileState.PhoneAudioActive)
                {
                    StreamingProgramPaused.Notify(this, new EventArgs<IStreamingProgram>(streamingProgram));
                }                    
            }
        }

        private void InitiateSynchronizeOperation()
        {
            // Fire-and-forget: the task is not awaited, and a fault is only logged through the
            // OnlyOnFaulted continuation.
            SynchronizeIfRequired().ContinueWith(task =>
            {
                LogService.Log(this, LogSeverity.Error, "Synchronization Failed: {0}", task.Exception.Flatten());
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private async Task SynchronizeIfRequired()
        {
            // The first check skips the lock when already synchronized. The second check, under
            // the lock, keeps a waiting caller from repeating a pass that another caller has just
            // finished.
            if (_isSynchronized)
            {
                return;
            }

            using (await _asyncLock.LockAsync())
            {
                if (_isSynchronized)
                {
                    return;
                }
                
                var result = await _streamingProgramManagerSynchronizeOperation.SynchronizeAllAsync();
                ProcessResult(result);
                
                // Taken from _hasProgramData rather than set to true, so a pass that ran while no
                // data was available is repeated on the next property read.
                _isSynchronized = _hasProgramData;
            }
        }

        private ProgramCollectionChangedDescriptor<IStreamingProgram> ClearAllPrograms()
        {
            // Seed for Merge; with an empty list this null descriptor is returned unchanged. The
            // list itself changes only later, when ProcessResult applies the merged result after
            // this loop has ended.
            var result = ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            
            foreach (var program in _availableStreamingPrograms)
            {
                result = result.Merge(_streamingProgramManagerRemoveOperation.Remove(program));
            }
            
            return result;
        }

        private async Task ClearAllProgramsAndNotifyAsync()
        {
            using (await _asyncLock.LockAsync())
            {
                // Reset again under the lock, so a sync that finished meanwhile is not kept.
                _isSynchronized = false;
                ProcessResult(ClearAllPrograms());
            }

            // Raised after the clear has finished, so a handler reading AvailablePrograms sees
            // the list already emptied when data is lost.
            HasProgramDataChanged.Notify(this, EventArgs.Empty);
        }

        /// <summary>
        /// Analytics Logging to support logging multiple objects
        /// </summary>
        private void LogStreamingProgramAvailableEvents(IEnumerable<IStreamingProgram> streamingPrograms)
        {
            // One availability event per program, logged before ProcessAdd changes the list.
            foreach (var p in streamingPrograms)
            {
                LogStreamingProgramAvailableEvent(p);
            }
        }

        /// <summary>
        /// Analytics Logging
        /// </summary>
        private void LogStreamingProgramAvailableEvent(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // The label is built from the program through AnalyticEventLabel.FromStreamingProgram,
            // under the accessory notification category.
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.StreamingProgramAvailable, AnalyticEventLabel.FromStreamingProgram(streamingProgramDescriptor));
        }

        private void LogStreamingProgramAbsenseEvents(IEnumerable<IStreamingProgram> streamingPrograms)
        {
            foreach (var p in streamingPrograms)
            {
                // One absence event per program, mirroring the availability logging used when
                // programs are added.
                LogStreamingProgramAbsenseEvent(p);
            }
        }

        /// <summary>
        /// Analytics Logging
        /// </summary>
        private void LogStreamingProgramAbsenseEvent(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.StreamingProgramAbsent, AnalyticEventLabel.FromStreamingProgram(streamingProgramDescriptor));
        }

        /// <summary>
        /// Analytics logging
        /// </summary>
        private void LogStreamingProgramResumeEvent(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // Called only from ProcessUpdate, for an active program that is not paused.
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.StreamingProgramResume, AnalyticEventLabel.FromStreamingProgram(streamingProgramDescriptor));
        }

        /// <summary>
        /// Analytics logging
        /// </summary>
        private void LogStreamingProgramPauseEvent(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // Called only from ProcessUpdate, for an active program that is paused.
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.StreamingProgramPause, AnalyticEventLabel.FromStreamingProgram(streamingProgramDescriptor));
        }
    }
}
