/*
 * Keeps a side-selection settings object in step with the current fitting and exposes a command
 * that changes which sides are selected. The constructor subscribes to fitting-data and
 * connection-state changes and then builds the settings once. Each fitting change rebuilds
 * validity, the offered action sides and the selected sides, and SettingsUpdated is raised only
 * when one of them actually changed. Connection changes leave the settings alone and only make the
 * command re-query whether it may run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Default implementation of <see cref="IActionSideSelectionService"/>.
    /// </summary>
    public sealed class ActionSideSelectionService : IActionSideSelectionService
    {
        /// <summary>
        /// The same instance is returned by Settings for the service's lifetime and is updated in
        /// place, so anyone holding it sees later changes.
        /// </summary>
        private readonly ActionSideSelectionSettings _settings;
        private readonly ICommand<ActionSide> _setSelectedSidesCommand;
        private readonly IFittingDataManager _fittingDataManager;
        private readonly IDeviceConnection _deviceConnection;

        public ActionSideSelectionService(IFittingDataManager fittingDataManager, IDeviceConnection deviceConnection)
        {
            _fittingDataManager = fittingDataManager.ArgumentNotNull("fittingDataManager");
            _deviceConnection = deviceConnection.ArgumentNotNull("deviceConnection");

            _settings = new ActionSideSelectionSettings();

            _setSelectedSidesCommand = new Command<ActionSide>(SetSelectedSidesCommandExecute, SetSelectedSidesCommandCanExecute);

            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;
            _deviceConnection.ConnectionStateChanged += OnConnectionStateChanged;

            // Runs after the subscriptions so the settings start from the fitting data present at
            // construction.
            UpdateSettings();
        }

        #region IActionSideSelectionService implementation

        /// <inheritdoc />
        public IActionSideSelectionSettings Settings
        {
            get { return _settings; }
        }

        /// <inheritdoc />
        public event EventHandler SettingsUpdated;

        /// <inheritdoc />
        public ICommand<ActionSide> SetSelectedSidesCommand
        {
            get { return _setSelectedSidesCommand; }
        }

        #endregion // IActionSideSelectionService implementation

        #region Private Methods

        private bool SetSelectedSidesCommandCanExecute(ActionSide actionSide)
        {
            // Example: with a left-only fitting the offered list holds only Left, so a request for
            // Both is rejected even while connected.
            return Settings.IsValid &&
                Settings.AvailableActionSides.Contains(actionSide) &&
                _deviceConnection.ConnectionState == DeviceConnectionState.Established;
        }

        private void SetSelectedSidesCommandExecute(ActionSide actionSide)
        {
            // The event fires only when the converted sides differ from the current selection, so
            // repeating the same selection raises nothing.
            if (_settings.UpdateSelectedSides(actionSide.ToSides()))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void OnFittingDataChanged(object sender, EventArgs<bool> e)
        {
            // Settings are rebuilt first so the command's re-query below sees the new validity and
            // offered sides.
            UpdateSettings();
            SetSelectedSidesCommand.RaiseCanExecuteChanged();
        }

        private void OnConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            SetSelectedSidesCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Update action side selection settings.
        /// </summary>
        private void UpdateSettings()
        {
            bool changed;
            // With no fitting data or no fitted side, the settings become invalid, with nothing
            // offered and nothing selected.
            if (!FittingExists())
            {
                changed = _settings.Update(false, Enumerable.Empty<ActionSide>(), Sides.None);
            }
            else
            {
                var fittingSides = _fittingDataManager.FittingDescription.FittingSides;

                var actionSides = GetAvailableActionSides(fittingSides);

                // The selection is reset to all fitted sides on every rebuild, so a narrower
                // choice made through the command is replaced whenever fitting data changes.
                var selectedSides = fittingSides;

                changed = _settings.Update(true, actionSides, selectedSides);
            }

            if (changed)
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Indicates whether a fitting exists.
        /// </summary>
        /// <returns>True if fitting exists, false otherwise.</returns>
        private bool FittingExists()
        {
            return _fittingDataManager.HasFittingData && _fittingDataManager.FittingDescription.FittingSides != Sides.None;
        }

        /// <summary>
        /// Returns available <see cref="ActionSide"/>s.
        /// </summary>
        /// <returns>Available <see cref="ActionSide"/>s.</returns>
        private IEnumerable<ActionSide> GetAvailableActionSides(Sides fittingSides)
        {
            // Example: Both yields Left, Right and Both, and a single fitted side yields only that
            // side; any value outside the four listed cases throws ArgumentException.
            switch (fittingSides)
            {
                case Sides.Both:
                    return new List<ActionSide> { ActionSide.Left, ActionSide.Right, ActionSide.Both };
                case Sides.Left:
                    return new List<ActionSide> { ActionSide.Left };
                case Sides.Right:
                    return new List<ActionSide> { ActionSide.Right };
                case Sides.None:
                    return Enumerable.Empty<ActionSide>();
                default:
                    throw new ArgumentException();
            }
        }
        #endregion // Private Methods
    }
}
