/*
 * Builds the list of toggle programs from the current fitting data and rebuilds it whenever that
 * data changes. A fitting on one side gives one program per fitted program on that side. Otherwise
 * the left and right programs are paired into binaural programs, and both cases are sorted by
 * ProgramToggleId. Notifications from the user-action relay, the device relay and the
 * active-declaration relay are turned into ToggleProgramChanged or ToggleProgramMovedToNext
 * events, and absolute and relative changes are logged to analytics. The null program must exist
 * before the list and the unknown program are built, because it is the fallback whenever there is
 * no data or no match.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using System.Collections.Generic;
using System.Linq;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    public sealed class ToggleProgramManager : IToggleProgramManager
    {
        private readonly BulkObservableCollection<IToggleProgram> _availableTogglePrograms
            = new BulkObservableCollection<IToggleProgram>();

        private readonly IFittingDataManager _fittingDataManager;
        private readonly IToggleProgramFactory _toggleProgramFactory;
        private readonly IUserActionToggleProgramNotificationRelay _userActionToggleProgramNotificationRelay;
        private readonly IToggleProgramNotificationRelay _toggleProgramNotificationRelay;
        private readonly IDeclareActiveToggleProgramRelay _declareActiveToggleProgramRelay;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// A null-object program made once and kept for the manager's lifetime. Lookups return it
        /// in place of null, and callers test for a miss by comparing references with it.
        /// </summary>
        private readonly IToggleProgram _nullToggleProgram;
        /// <summary>
        /// Not readonly because ResetTogglePrograms replaces it after each fitting data change.
        /// </summary>
        private IToggleProgram _unknownToggleProgram;

        public ToggleProgramManager(IFittingDataManager fittingDataManager,
                                    IToggleProgramFactory toggleProgramFactory, 
                                    IUserActionToggleProgramNotificationRelay userActionToggleProgramNotificationRelay,
                                    IToggleProgramNotificationRelay toggleProgramNotificationRelay,
                                    IDeclareActiveToggleProgramRelay declareActiveToggleProgramRelay,
                                    IDefaultAnalyticsLogger analyticsLogger)
        {
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
            _toggleProgramFactory = Guard.ArgumentNotNull(toggleProgramFactory, "toggleProgramFactory");
            _userActionToggleProgramNotificationRelay = Guard.ArgumentNotNull(userActionToggleProgramNotificationRelay, "userActionToggleProgramNotificationRelay");
            _toggleProgramNotificationRelay = Guard.ArgumentNotNull(toggleProgramNotificationRelay, "toggleProgramNotificationRelay");
            _declareActiveToggleProgramRelay = Guard.ArgumentNotNull(declareActiveToggleProgramRelay, "declareActiveToggleProgramRelay");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            // This must run before InitializeState. CreateUnknownToggleProgram returns
            // NullProgramInstance when there is no fitting data, and called earlier it would store
            // null.
            _nullToggleProgram = _toggleProgramFactory.CreateNullToggleProgram();

            InitializeState();
            // The handlers are attached only after the initial list exists, so an early
            // notification never meets an empty collection built midway.
            RegisterEventHandlers();
        }

        #region IToggleProgramManager

        public bool HasProgramData 
        {
            // This reads the fitting data manager each time and is not cached, so it can change
            // before the list has been rebuilt in OnFittingDataChanged.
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

        #region Event Registration

        private void InitializeState()
        {
            _unknownToggleProgram = CreateUnknownToggleProgram();
            // AddRange is given a fixed list, so the lazy Select is not run again later.
            _availableTogglePrograms.AddRange(CreateTogglePrograms().ToList());
        }

        private void RegisterEventHandlers()
        {
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;

            // Both notification relays share the same two handlers, so user-initiated and
            // device-reported changes follow the same path.
            _userActionToggleProgramNotificationRelay.ToggleProgramChanged += OnToggleProgramChanged;
            _userActionToggleProgramNotificationRelay.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;

            _toggleProgramNotificationRelay.ToggleProgramChanged += OnToggleProgramChanged;
            _toggleProgramNotificationRelay.ToggleProgramMovedToNext += OnToggleProgramMovedToNext;

            _declareActiveToggleProgramRelay.ActiveToggleProgramDeclared += OnActiveToggleProgramDeclared;
        }

        #endregion

        #region Program Instantiation

        private IEnumerable<IToggleProgram> CreateTogglePrograms()
        {
            if (!HasProgramData)
            {
                // With no fitting data the list becomes empty, and the unknown program falls back
                // to the null program.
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
            // One program is made per fitted toggle program on the given side, and the list is
            // sorted by ProgramToggleId so its order does not depend on the fitting description.
            return _fittingDataManager.HiFittingDescriptions[side].TogglePrograms
                .Select(fittedProgram => _toggleProgramFactory.CreateToggleProgram(side, fittedProgram))
                .OrderBy(toggleProgram => toggleProgram.ProgramToggleId)
                .ToList();
        }

        private IEnumerable<IToggleProgram> CreateBinauralTogglePrograms()
        {
            var leftPrograms = _fittingDataManager.HiFittingDescriptions[Side.Left].TogglePrograms;
            var rightPrograms = _fittingDataManager.HiFittingDescriptions[Side.Right].TogglePrograms;
            // Zip pairs the programs by position, nth left with nth right, before sorting, and
            // stops at the shorter side. With 4 left and 3 right programs, 3 binaural programs are
            // made and the fourth left one is left out.
            return leftPrograms.Zip(rightPrograms,
                        (l, r) => _toggleProgramFactory.CreateBinauralToggleProgram(l, r))
                .OrderBy(toggleProgram => toggleProgram.ProgramToggleId)
                .ToList();
        }

        private IToggleProgram CreateUnknownToggleProgram()
        {
            if (!HasProgramData)
            {
                // This is the same null-object instance that lookups return for a miss, so an
                // Unknown toggle id with no data also counts as a miss.
                return NullProgramInstance;
            }

            var fittingSides = _fittingDataManager.FittingDescription.FittingSides;
            if (fittingSides.IsSingleSide())
            {
                return _toggleProgramFactory.CreateUnknownToggleProgram(fittingSides.ToSingleSide());
            }

            return _toggleProgramFactory.CreateBinauralUnknownToggleProgram();
        }

        private void ResetTogglePrograms()
        {
            foreach (var toggleProgram in _availableTogglePrograms)
            {
                // The current programs are disposed before the collection is replaced by the newly
                // built list.
                toggleProgram.Dispose();
            }

            // The list is replaced before the unknown program is recreated, and both read the same
            // fitting sides.
            _availableTogglePrograms.ReplaceCollection(CreateTogglePrograms());
            _unknownToggleProgram = CreateUnknownToggleProgram();
        }

        #endregion
        #region Event Handling

        private void NotifyToggleProgramChanged(ProgramToggleId programToggleId)
        {
            var matchingProgram = FindMatchingProgramFromToggleId(programToggleId);
            // This is a reference comparison with the null-object program, which
            // FindMatchingProgramFromToggleId returns for every miss. A miss only logs a warning,
            // and no event is raised.
            if (matchingProgram == NullProgramInstance)
            {
                this.Log(LogSeverity.Warning, "Notified of an absolute toggle to an unknown program of '{0}', ignoring.", programToggleId);
                return;
            }

            ToggleProgramChanged.Notify(this, new EventArgs<IToggleProgram>(matchingProgram));
        }

        private IToggleProgram FindMatchingProgramFromToggleId(ProgramToggleId programToggleId)
        {
            switch (programToggleId)
            {
                case ProgramToggleId.Unknown:
                {
                    // For the Unknown id, the current unknown program is returned, or the null
                    // program when none is set.
                    return UnknownToggleProgram ?? NullProgramInstance;
                }
                case ProgramToggleId.MusicProgram:
                    // The music and startup ids are matched by program attributes and not by the
                    // toggle id. The first match in the sorted list wins.
                    return _availableTogglePrograms.FirstOrDefault(p => p.ProgramType == ProgramType.MusicProgram) ?? NullProgramInstance;
                case ProgramToggleId.StartupProgram:
                    return _availableTogglePrograms.FirstOrDefault(p => p.IsStartupProgram) ?? NullProgramInstance;
                default:
                    // Every other id is matched exactly against each program's ProgramToggleId.
                    return _availableTogglePrograms.FirstOrDefault(p => p.ProgramToggleId == programToggleId) ?? NullProgramInstance;
            }
        }

        #region FittingData Event Handling
        
        void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            // The list is rebuilt before HasProgramDataChanged is raised, so subscribers that read
            // AvailablePrograms see the new programs. The bool in the event data is not used.
            ResetTogglePrograms();
            HasProgramDataChanged.Notify(this, EventArgs.Empty);
        }

        #endregion

        #region Program Event Handling

        private void OnToggleProgramChanged(object sender, EventArgs<IToggleProgramChangeDescriptor> e)
        {
            NotifyToggleProgramChanged(e.Data.ProgramToggleId);
            // The analytics entry uses whichever program is flagged IsActive and not the program
            // just resolved. If no program is active, nothing is logged.
            LogAbsoluteProgramChangeEvent();
        }

        #endregion

        #region Relative Program Event Handling

        private void OnToggleProgramMovedToNext(object sender, EventArgs<ActionSide> e)
        {
            // The ActionSide in the event data is not used. A relative move only raises the event
            // and does not resolve a program.
            ToggleProgramMovedToNext.Notify(this, EventArgs.Empty);
            LogRelativeProgramChangeEvent();
        }

        #endregion

        #region On Active Toggle Program Declared

        private void OnActiveToggleProgramDeclared(object sender, EventArgs<IToggleProgram> eventArgs)
        {
            var activeProgram = eventArgs.Data;
            // The declared program must be in the current list. A program that was replaced by a
            // reset is therefore rejected.
            if (!_availableTogglePrograms.Contains(activeProgram))
            {
                this.Log(LogSeverity.Warning,
                    "Notified of a declaration of unknown active absolute toggle of '{0}', ignoring.",
                    eventArgs.Data);
                return;
            }

            // The program is looked up again by its toggle id, so for the music or startup ids the
            // event carries the first matching program in the list, which may not be the declared
            // instance.
            NotifyToggleProgramChanged(activeProgram.ProgramToggleId);
        }

        #endregion


        #endregion
        #region Event Logging

        private void LogRelativeProgramChangeEvent()
        {
            // The first program with IsActive set is used. The relative and absolute loggers
            // differ only in the action they record.
            var activeProgram = _availableTogglePrograms.FirstOrDefault(p => p.IsActive);
            if (activeProgram == null)
            {
                return;
            }

            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryAdjustment, 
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

            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryAdjustment,
                AnalyticEventAction.ToggleProgramChangeAbsolute,
                AnalyticEventLabel.FromToggleProgram(activeProgram));
        }

        #endregion
    }
}
