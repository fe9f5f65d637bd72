/*
 * Mirrors the connectability state reported by the current streamer modifier into a settings
 * object and exposes commands to refresh that state or send a beep. Modifier changes, modifier
 * updates and the refresh command all re-query the modifier asynchronously. Availability changes
 * only adjust validity and prompt both commands to re-check whether they can run. SettingsUpdated
 * is raised only when validity or the stored state actually changed.
 */
using System;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="IStreamerConnectivityService"/>.
    /// </summary>
    public sealed class StreamerConnectivityService : IStreamerConnectivityService
    {
        #region members

        private readonly StreamerConnectivitySettings _settings = new StreamerConnectivitySettings();
        private readonly ICommand _updateConnectivityStateCommand;
        private readonly ICommand<ActionSide> _sendBeepCommand;
        /// <summary>
        /// Every call goes through this manager's Modifier property, so each one uses whatever
        /// modifier is current at that moment.
        /// </summary>
        private readonly IStreamerModifierManager<IStreamerConnectivityModifier> _modifierManager;

        #endregion // members

        /// <summary>
        /// Constructs a new <see cref="StreamerConnectivityService"/>
        /// </summary>
        /// <param name="modifierManagerFactory">the modifierManagerFactory to be used to create the streamerModifierManager.</param>
        public StreamerConnectivityService(IModifierManagerFactory modifierManagerFactory)
        {
            modifierManagerFactory.ArgumentNotNull("modifierManagerFactory");
            _modifierManager = modifierManagerFactory.CreateCurrentStreamerModifierManager<IStreamerConnectivityModifier>();

            _modifierManager.ModifierChanged += OnModifierChanged;
            _modifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            _modifierManager.ModifierUpdated += OnModifierUpdated;
            _updateConnectivityStateCommand = new Command(UpdateConnectivityStateCommandExecute, UpdateConnectivityStateCommandCanExecute);
            _sendBeepCommand = new Command<ActionSide>(SendBeepCommandExecute, SendBeepCommandCanExecute);
        }

        /// <inheritdoc />
        public IStreamerConnectivitySettings Settings
        {
            get { return _settings; }
        }

        /// <inheritdoc />
        public event EventHandler SettingsUpdated;

        /// <inheritdoc />
        public ICommand UpdateConnectivityStateCommand
        {
            get { return _updateConnectivityStateCommand; }
        }

        /// <inheritdoc />
        public ICommand<ActionSide> SendBeepCommand
        {
            get { return _sendBeepCommand; }
        }

        private bool SendBeepCommandCanExecute(ActionSide actionSide)
        {
            return _modifierManager.Modifier.IsAvailable;
        }

        /// <summary>
        /// The side is passed straight to the modifier, and neither this method nor its CanExecute
        /// checks it; CanExecute tests only availability.
        /// </summary>
        private async void SendBeepCommandExecute(ActionSide actionSide)
        {
            await _modifierManager.Modifier.SendBeepAsync(actionSide);
        }

        #region Private Methods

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
            // Validity here follows availability alone, and the stored connectability state stays
            // as it was until the next UpdateSettings run.
            if (_settings.UpdateIsValid(_modifierManager.Modifier.IsAvailable))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }

            // Both commands check the availability, not the validity, so both are told to
            // re-query whether or not the validity changed.
            UpdateConnectivityStateCommand.RaiseCanExecuteChanged();
            SendBeepCommand.RaiseCanExecuteChanged();
        }

        private void OnModifierChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private async void UpdateSettings()
        {
            // The state is fetched first, and availability is read only after the await, so
            // validity combines availability at completion time with the returned state.
            var connectabilityState = await _modifierManager.Modifier.CanStreamerConnectToHisAsync();

            // Example: an available modifier reporting Undefined gives invalid settings, and an
            // unavailable modifier gives invalid settings whatever the state.
            var changedState = _settings.UpdateIsValid(_modifierManager.Modifier.IsAvailable &&
                           connectabilityState != StreamerConnectabilityState.Undefined);

            // The state update is placed first so it always runs; changedState is already
            // computed, so the short-circuit cannot skip storing the new state.
            if (_settings.UpdateSettings(connectabilityState) || changedState)
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        #endregion // Private Methods
    }
}
