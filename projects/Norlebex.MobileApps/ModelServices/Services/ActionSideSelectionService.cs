using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Service to set/update the active sides during fitting.
    /// </summary>
    public sealed class ActionSideSelectionService : IActionSideSelectionService
    {
        /// <summary>
        /// Contains available and selected Action sides
        /// <remarks>Controls what can be done in the UI</remarks>
        /// </summary>
        readonly ActionSideSelectionSettings _settings;

        /// <summary>
        /// Command to set the action sides which will receive the beep etc
        /// </summary>
        readonly ICommand<ActionSide> _setSelectedSidesCommand;

        /// <summary>
        /// FittingDataManager allows to know which action sides are available during a fitting based on the FittingSide
        /// (FittingSide, then entries for available and selected can be raised)
        /// Right or left aid == 1 action side, both == 3 action sides
        /// There are only 4 possibilities for the FittingSide:
        /// RIGHT, LEFT, BOTH, NONE
        /// </summary>
        readonly IFittingDataManager _fittingDataManager;

        /// <summary>
        /// DeviceConnection allows to know when to enable/disable the action sides selection (depends on connection state)
        /// </summary>
        readonly IDeviceConnection _deviceConnection;

        /// <summary>
        /// Creates a new ActionSideSelectionService.
        /// </summary>
        /// <param name="fittingDataManager">The fitting data manager</param>
        /// <param name="deviceConnection">The device connection</param>
        public ActionSideSelectionService(IFittingDataManager fittingDataManager, IDeviceConnection deviceConnection)
        {
            // The guards run before any subscription, so a null argument throws before this
            // instance is attached to any event source.
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");

            _settings = new ActionSideSelectionSettings();

            // The can-execute check reads Settings, so the settings object must exist before the
            // command is built.
            _setSelectedSidesCommand = new Command<ActionSide>(SetSelectedSidesCommandExecute, SetSelectedSidesCommandCanExecute);

            // Subscriptions come before the first UpdateSettings so no fitting change between the
            // initial read and the hookup is lost.
            _fittingDataManager.FittingDataChanged += OnFittingDataChanged;
            _deviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
            // SettingsUpdated has no subscribers yet at this point, so this first fill only sets
            // the state and its notification reaches nobody.
            UpdateSettings();
        }

        /// <summary>
        /// Settings for the service, used to update settings in the UI
        /// </summary>
        public IActionSideSelectionSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Event to raise when one of the settings were updated
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Command to set the sides which will receive the beep etc
        /// e.g. Displayed in Button in ActionSideSelection list
        /// </summary>
        public ICommand<ActionSide> SetSelectedSidesCommand
        {
            get { return _setSelectedSidesCommand; }
        }

        // Command Connectivity functions
        private bool SetSelectedSidesCommandCanExecute(ActionSide actionSide)
        {
            // Executable only when the settings are valid, the side is one offered by the current
            // fitting and a device is connected; all three must hold.
            return Settings.IsValid && Settings.AvailableActionSides.Contains(actionSide) && _deviceConnection.ConnectionState == DeviceConnectionState.Connected;
        }

        private void SetSelectedSidesCommandExecute(ActionSide actionSide)
        {
            // Only the selected sides change here; availability and validity are left as the last
            // fitting update set them, and listeners are told only on a real change.
            if (_settings.UpdateSelectedSides(actionSide.ToSides()))
            {
                SettingsUpdated.Notify(this);
            }
        }

        /// <summary>
        /// A fitting change can alter both validity and the available sides, so the settings are
        /// refreshed before the command re-evaluates its can-execute state.
        /// </summary>
        private void OnFittingDataChanged(object sender, Core.Common.Events.EventArgs<bool> e)
        {
            UpdateSettings();
            SetSelectedSidesCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Connection changes affect only whether the command can run, not the stored settings.
        /// </summary>
        private void OnConnectionStateChanged(object sender, Core.Common.Events.EventArgs<IDeviceDescriptor> e)
        {
            SetSelectedSidesCommand.RaiseCanExecuteChanged();
        }

        private void UpdateSettings()
        {
            bool settingsUpdated;
            if (!FittingExists())
            {
                // Without a fitting the settings become invalid with no available sides and
                // nothing selected.
                settingsUpdated = _settings.Update(false, Enumerable.Empty<ActionSide>(), Sides.None);
            }
            else
            {
                var fittingSides = _fittingDataManager.FittingDescription.FittingSides;
                var availableActionSides = GetAvailableActionSides(fittingSides);
                // The fitting sides become the selection, so every fitting change resets any side
                // the user picked through the command.
                var selectedActionSide = fittingSides;

                settingsUpdated = _settings.Update(true, availableActionSides, selectedActionSide);
            }
            if (settingsUpdated)
            {
                SettingsUpdated.Notify(this);
            }
        }

        private bool FittingExists()
        {
            // A fitting with FittingSides of None counts as no fitting, so GetAvailableActionSides
            // is never reached with None from here.
            return _fittingDataManager.HasFittingData && _fittingDataManager.FittingDescription.FittingSides != Sides.None;
        }
        
        private IEnumerable<ActionSide> GetAvailableActionSides(Sides fittingSides)
        {
            switch (fittingSides)
            {
                case Sides.Both:
                    // Both aids give three choices: each side alone, or the sides of the aids
                    // being tested.
                    return new List<ActionSide>() { ActionSide.Left, ActionSide.Right, ActionSide.SideOfAidsBeingTested };
                case Sides.Left:
                    return new List<ActionSide>() { ActionSide.Left };
                case Sides.Right:
                    return new List<ActionSide>() { ActionSide.Right };
                case Sides.None:
                    return Enumerable.Empty<ActionSide>();
                default:
                    // Any Sides value outside the four handled cases throws rather than silently
                    // offering no sides.
                    throw new ArgumentException();
            }
        }
    }
}
