/*
 * Keeps streamer connectivity settings in step with the connectivity modifier of the current
 * streamer, and exposes commands to refresh that state and to send a beep to a side. Changes to
 * the modifier itself and modifier updates both re-query connectability through UpdateSettings,
 * which sets validity and the stored state and notifies listeners once. A change in availability
 * only touches validity and re-evaluates both commands, since both are enabled exactly when the
 * modifier is available.
 */
using System;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Service to manage streamer connectivity
    /// </summary>
    public sealed class StreamerConnectivityService : IStreamerConnectivityService
    {
        private readonly ICommand _updateConnectivityStateCommand;
        private readonly ICommand<ActionSide> _sendBeepCommand;
        private readonly IStreamerModifierManager<IStreamerConnectivityModifier> _modifierManager;
        private readonly StreamerConnectivitySettings _settings = new StreamerConnectivitySettings();

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="modifierManagerFactory">
        /// IModifierManagerFactory that returns the streamer modifier manager
        /// modifierManagerFactory.CreateCurrentStreamerModifierManager
        /// </param>
        public StreamerConnectivityService(IModifierManagerFactory modifierManagerFactory)
        {
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            // Every modifier call in this class goes through this manager's Modifier property, so
            // it reads whatever modifier the manager currently holds.
            _modifierManager = modifierManagerFactory.CreateCurrentStreamerModifierManager<IStreamerConnectivityModifier>();

            _modifierManager.ModifierChanged += OnModifierChanged;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;

            // Both commands can run only while the modifier is available, so they are re-evaluated
            // in OnModifierIsAvailableChanged.
            _updateConnectivityStateCommand = new Command(UpdateConnectivityStateCommandExecute, UpdateConnectivityStateCommandCanExecute);
            _sendBeepCommand = new Command<ActionSide>(SendBeepCommandExecute, SendBeepCommandCanExecute);
        }

        /// <summary>
        /// Settings
        /// </summary>
        public IStreamerConnectivitySettings Settings
        {
            get { return _settings;}
        }

        /// <summary>
        /// Event to raise when one of the settings were updated
        /// </summary>
        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Command to update connectivity state
        /// </summary>
        public ICommand UpdateConnectivityStateCommand
        {
            get { return _updateConnectivityStateCommand; }
        }

        /// <summary>
        /// Command to send beep to streamer
        /// </summary>
        public ICommand<ActionSide> SendBeepCommand
        {
            get { return _sendBeepCommand; }
        }

        private bool SendBeepCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

        /// <summary>
        /// The async void handler returns to the command at the first await, so the beep finishes
        /// after Execute has returned.
        /// </summary>
        private async void SendBeepCommandExecute(ActionSide actionSide)
        {
            await _modifierManager.Modifier.SendBeepAsync(actionSide);
        }

        private bool UpdateConnectivityStateCommandCanExecute(object arg)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

        private void UpdateConnectivityStateCommandExecute(object obj)
        {
            UpdateSettings();
        }

        private void OnModifierUpdated(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void OnModifierIsAvailableChanged(object sender, EventArgs e)
        {
            // Update validity as the availability of the modifier changed.
            if (_settings.UpdateIsValid(_modifierManager.Modifier.IsAvailable))
            {
                // Listeners are notified only when validity actually changed.
                SettingsUpdated.Notify(this);
            }

            // Both CanExecute checks read availability, so the UI must re-query them here even
            // when validity did not change.
            UpdateConnectivityStateCommand.RaiseCanExecuteChanged();
            SendBeepCommand.RaiseCanExecuteChanged();
        }

        private void OnModifierChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// As async void, callers such as the command and the event handlers return before the
        /// connectability answer arrives and the settings change.
        /// </summary>
        private async void UpdateSettings()
        {
            // Holds the computed validity first and is then reused to hold whether validity
            // changed.
            bool isValid;

            // Get new streamer connectabitlity
            var connectabilityState = await _modifierManager.Modifier.CanStreamerConnectToHisAsync();

            // Make sure connectability info is available
            isValid = _modifierManager.Modifier.IsAvailable && connectabilityState != StreamerConnectabilityState.Unknown;

            // Store isValid value.
            isValid = _settings.UpdateIsValid(isValid);

            // Store connectability state
            if (_settings.UpdateSettings(connectabilityState) || isValid)
            {
                // UpdateSettings is called before the || so the state is always stored. For
                // example, if the modifier is available, the state comes back Unknown and the
                // settings were valid, validity flips to false and listeners are notified even if
                // the state is unchanged.
                SettingsUpdated.Notify(this);
            }
        }
    }
}
