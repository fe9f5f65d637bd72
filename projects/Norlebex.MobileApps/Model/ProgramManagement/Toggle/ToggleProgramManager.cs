/*
 * Holds the toggle programs built from the current fitting data and turns relay notifications into
 * this manager's own events. Absolute toggles are resolved to a program from the list through
 * FindMatchingProgramFromToggleId and raised as ToggleProgramChanged. These come from either
 * notification relay or from a declared active program. Relative moves are passed on as
 * ToggleProgramMovedToNext. Both kinds are also logged to analytics. When fitting data changes,
 * the old programs are disposed, rebuilt for a single-side or binaural fitting, and
 * HasProgramDataChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    public sealed class ToggleProgramManager : IToggleProgramManager
    {
        /// <summary>
        /// The manager owns these items: it disposes them before each rebuild. Callers see the list
        /// only through AvailablePrograms.
        /// </summary>
        private readonly BulkObservableCollection<IToggleProgram> _availableTogglePrograms = new BulkObservableCollection<IToggleProgram>();

        private readonly IFittingDataManager _fittingDataManager;
        private readonly IToggleProgramFactory _toggleProgramFactory;

        private readonly IUserActionToggleProgramNotificationRelay _userActionToggleProgramNotificationRelay;
        private readonly Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram.IToggleProgramNotificationRelay _toggleProgramNotificationRelay;
        private readonly IDeclareActiveToggleProgramRelay _declareActiveToggleProgramRelay;

        /// <summary>
        /// Serves as the null object for failed lookups and for the no-data case. It is created
        /// once and never replaced.
        /// </summary>
        private readonly IToggleProgram _nullToggleProgram;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Rebuilt on every reset, because its single-side or binaural form depends on the current
        /// fitting.
        /// </summary>
        private IToggleProgram _unknownToggleProgram;

        public ToggleProgramManager(IFittingDataManager fittingDataManager,
                                    IToggleProgramFactory toggleProgramFactory,
                                    IUserActionToggleProgramNotificationRelay userActionToggleProgramNotificationRelay,
                                    Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram.IToggleProgramNotificationRelay toggleProgramNotificationRelay,
                                    IDeclareActiveToggleProgramRelay declareActiveToggleProgramRelay,
                                    IDefaultAnalyticsLogger analyticsLogger)
        {
            _fittingDataManager = fittingDataManager.ArgumentNotNull("fittingDataManager");
            _toggleProgramFactory = toggleProgramFactory.ArgumentNotNull("toggleProgramFactory");
            _userActionToggleProgramNotificationRelay = userActionToggleProgramNotificationRelay.ArgumentNotNull("userActionToggleProgramNotificationRelay");
            _toggleProgramNotificationRelay = toggleProgramNotificationRelay.ArgumentNotNull("toggleProgramNotificationRelay");
            _declareActiveToggleProgramRelay = declareActiveToggleProgramRelay.ArgumentNotNull("declareActiveToggleProgramRelay");
            _analyticsLogger = analyticsLogger.ArgumentNotNull("analyticsLogger");

            // Must exist before InitializeState, because CreateUnknownToggleProgram returns it
            // when there is no fitting data.
            _nullToggleProgram = _toggleProgramFactory.CreateNullToggleProgram();
            InitializeState();
            // Subscribing last means these handlers fire only after the collection and the unknown
            // program are set up.
            RegisterEventHandlers();
        }

        #region IToggleProgramManager implementation

        public bool HasProgramData
        {
            // Not cached: every read asks the fitting data manager.
            get { return _fittingDataManager.HasFittingData; }
        }

        public event EventHandler HasProgramDataChanged;

        public IReadOnlyObservableCollection<IToggleProgram> AvailablePrograms
        {
            get { return _availableTogglePrograms; }
        }

        public IToggleProgram NullProgramInstance
        {
            get { return _nullToggleProgram; }
        }

        public IToggleProgram UnknownToggleProgram
        {
            get { return _unknownToggleProgram; }
        }

        public event EventHandler<EventArgs<IToggleProgram>> ToggleProgramChanged;
        public event EventHandler ToggleProgramMovedToNext;

        #endregion

        #region State Initialization

        private void InitializeState()
        {
            _unknownToggleProgram = CreateUnknownToggleProgram();
            _availableTogglePrograms.AddRange(CreateTogglePrograms().ToList());
        }

        private void RegisterEventHandlers()
        {
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;

            _userActionToggleProgramNotificationRelay.ToggleProgramChanged += OnToggleProgramChanged;
            _userActionToggleProgramNotificationRelay.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;

            // Both relays feed the same handlers, so user actions and device notifications raise
            // the same events.
            _toggleProgramNotificationRelay.ToggleProgramChanged += OnToggleProgramChanged;
            _toggleProgramNotificationRelay.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;

            _declareActiveToggleProgramRelay.ActiveToggleProgramDeclared += OnActiveToggleProgramDeclared;
        }

        /// <summary>
        /// With no fitting data the list is empty. A one-sided fitting gives that side's programs,
        /// and any other fitting gives left/right pairs.
        /// </summary>
        private IEnumerable<IToggleProgram> CreateTogglePrograms()
        {
            if (!HasProgramData)
            {
                return Enumerable.Empty<IToggleProgram>();
            }

            var fittingSides = _fittingDataManager.FittingDescription.FittingSides;
            if (fittingSides.IsSingleSide())
            {
                return CreateTogglePrograms(fittingSides.ToSingleSide());
            }
            return CreateBinauralTogglePrograms();
        }

        private IEnumerable<IToggleProgram> CreateTogglePrograms(Side side)
        {
            // ToList runs the factory once per fitted program now, instead of on every
            // enumeration. The result is sorted by ProgramToggleId.
            return _fittingDataManager.HiFittingDescriptions[side].TogglePrograms.
                Select(fittedProgram => _toggleProgramFactory.CreateToggleProgram(side, fittedProgram)).
                OrderBy(toggleProgram => toggleProgram.ProgramToggleId).
                ToList();
        }

        private IEnumerable<IToggleProgram> CreateBinauralTogglePrograms()
        {
            var leftFittedTogglePrograms = _fittingDataManager.HiFittingDescriptions[Side.Left].TogglePrograms;
            var rightFittedTogglePrograms = _fittingDataManager.HiFittingDescriptions[Side.Right].TogglePrograms;
            // Zip pairs the two sides by position: left[0] with right[0], and so on. If the lists
            // differ in length, the extra entries are dropped; for example, 4 left and 3 right
            // give 3 binaural programs.
            return leftFittedTogglePrograms.
                Zip(rightFittedTogglePrograms, _toggleProgramFactory.CreateBinauralToggleProgram).
                OrderBy(toggleProgram => toggleProgram.ProgramToggleId).
                ToList();
        }

        private IToggleProgram CreateUnknownToggleProgram()
        {
            if (!HasProgramData)
            {
                return NullProgramInstance;
            }

            var fittingSides = _fittingDataManager.FittingDescription.FittingSides;
            return fittingSides.IsSingleSide()
                ? _toggleProgramFactory.CreateUnknownToggleProgram(fittingSides.ToSingleSide())
                : _toggleProgramFactory.CreateBinauralUnknownToggleProgram();
        }

        #endregion

        private void ResetTogglePrograms()
        {
            // Old programs are disposed before the replacement, so any reference kept from before
            // this point refers to a disposed object.
            foreach (var toggleProgram in _availableTogglePrograms)
            {
                toggleProgram.Dispose();
            }
            _availableTogglePrograms.ReplaceCollection(CreateTogglePrograms());
            // Recreated after the list, from the same fitting state.
            _unknownToggleProgram = CreateUnknownToggleProgram();
        }

        private void NotifyToggleProgramChanged(ProgramToggleId programToggleId)
        {
            var program = FindMatchingProgramFromToggleId(programToggleId);
            // This is a reference comparison with the null object, so it catches both a missing
            // match and an Unknown id when there is no fitting data. In the no-data case
            // UnknownToggleProgram is the null program itself.
            if (program == NullProgramInstance)
            {
                LogService.LogError(this, "Notified of an absolute toggle to an unknown program of '{0}', ignoring.", programToggleId);
                return;
            }
            ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgram>(program));
        }

        /// <summary>
        /// Mute matches the first program of type Mute, Home matches the first startup program, and
        /// Unknown gives UnknownToggleProgram. Any other id needs an exact ProgramToggleId match.
        /// With duplicates, the first in sorted order wins.
        /// </summary>
        private IToggleProgram FindMatchingProgramFromToggleId(ProgramToggleId programToggleId)
        {
            IToggleProgram toggleProgram;
            switch (programToggleId)
            {
                case ProgramToggleId.Mute:
                {
                    toggleProgram = _availableTogglePrograms.FirstOrDefault(p => p.ProgramType == ProgramType.Mute);
                    break;
                }
                case ProgramToggleId.Home:
                {
                    toggleProgram = _availableTogglePrograms.FirstOrDefault(p => p.IsStartupProgram);
                    break;
                }
                case ProgramToggleId.Unknown:
                {
                    toggleProgram = UnknownToggleProgram;
                    break;
                }
                default:
                    toggleProgram = _availableTogglePrograms.FirstOrDefault(p => p.ProgramToggleId == programToggleId);
                    break;
            }
            // Callers never get null. For example, Home with no startup program returns
            // NullProgramInstance.
            return toggleProgram ?? NullProgramInstance;
        }

        #region Event Handlers

        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            // The rebuild runs before the notification, so listeners that read AvailablePrograms
            // see the new list. The bool payload is not read.
            ResetTogglePrograms();
            HasProgramDataChanged.Notify(this, EventArgs.Empty);
        }

        private void OnToggleProgramChanged(object sender, EventArgs<Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram.IToggleProgramChangeDescriptor> e)
        {
            // Only the ProgramToggleId of the incoming descriptor is used.
            NotifyToggleProgramChanged(e.Data.ProgramToggleId);
            // Runs even when the notification was ignored as unknown. It logs whichever program
            // currently reports IsActive, which may differ from the requested one.
            LogAbsoluteProgramChangeEvent();
        }

        private void OnToggleProgramMovedToNext(object sender, EventArgs<ActionSide> e)
        { 
            // The ActionSide argument is not read, and the raised event carries no data.
            ToggleProgramMovedToNext.Notify(this, EventArgs.Empty);
            LogRelativeProgramChangeEvent();
        }

        private void OnActiveToggleProgramDeclared(object sender, EventArgs<IToggleProgram> eventArgs)
        {
            var activeProgram = eventArgs.Data;
            // A program that the current list does not contain is logged and dropped, and no event
            // is raised.
            if (!_availableTogglePrograms.Contains(activeProgram))
            {
                LogService.LogError(this, "Notified of a declaration of unknown active absolute toggle of '{0}', ignoring.", eventArgs.Data);
                return;
            }
            // The program is looked up again by its toggle id instead of being raised directly. So
            // for Mute or Home ids the event carries the list's first match of that kind.
            NotifyToggleProgramChanged(activeProgram.ProgramToggleId);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// If no program reports IsActive, nothing is logged. This helper differs from the absolute
        /// one only in the analytics action it records.
        /// </summary>
        private void LogRelativeProgramChangeEvent()
        {
            var activeProgram = _availableTogglePrograms.FirstOrDefault(p => p.IsActive);
            if (activeProgram == null)
            {
                return;
            }

            _analyticsLogger.LogEvent(
                AnalyticEventCategory.AccessoryAdjustment,
                AnalyticEventAction.ToggleProgramChangeRelative,
                AnalyticEventLabel.FromToggleProgram(activeProgram));
        }

        private void LogAbsoluteProgramChangeEvent()
        {
            var activeProgram = _availableTogglePrograms.FirstOrDefault(p => p.IsActive);
            if (activeProgram == null)
            {
                return;
            }

            _analyticsLogger.LogEvent(
                AnalyticEventCategory.AccessoryAdjustment,
                AnalyticEventAction.ToggleProgramChangeAbsolute,
                AnalyticEventLabel.FromToggleProgram(activeProgram));
        }

        #endregion
    }
}
