/*
 * Shows and edits the during-call function assigned to each streamer button, working through the
 * streamer configuration service. The constructor rejects an empty button list, seeds a zero value
 * for each button and builds one set command per button, each bound to its own button. Start hooks
 * the settings' PropertyChanged and SettingsUpdated events and Stop unhooks them, so the two calls
 * must be paired. A change to DuringCallFunctions refreshes every button through ChangeAndNotify
 * against the last-known table, which ButtonFunction also updates whenever it reads a value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    public sealed class DuringCallOptionsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IStreamerConfigurationService _service;
        private readonly ReadOnlyDictionary<StreamerButton, ICommand<DuringCallFunction>> _setFunctionCommands;
        private readonly Dictionary<StreamerButton, DuringCallFunction> _lastKnownFunctions;
        private readonly StreamerButton[] _buttons;
        private readonly ITranslationManager _translationManager;

        public DuringCallOptionsViewModel(
            IStreamerConfigurationService service,
            ITranslationManager translationManager,
            StreamerButton[] buttons)
        {
            _service = Guard.ArgumentNotNull(service, "service");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _buttons = Guard.ArgumentNotNull(buttons, "buttons");
            // Requiring at least one button keeps the per-button loops from producing nothing. A
            // repeated button overwrites its own dictionary entry, leaving one command and one
            // cached value for it.
            if (_buttons.Length == 0)
            {
                throw new ArgumentException("Need at least one button", "buttons");
            }
            _lastKnownFunctions = new Dictionary<StreamerButton, DuringCallFunction>();
            foreach (var button in _buttons)
            {
                // Seeds each button with enum value zero so that the first change notification has
                // a stored value to work against.
                _lastKnownFunctions[button] = default(DuringCallFunction);
            }
            _setFunctionCommands = CreateSetFunctionCommands();
        }

        public override void Start()
        {
            base.Start();
            // Calling Start again before Stop would attach these handlers a second time.
            _service.Settings.PropertyChanged += OnSettingsPropertyChanged;
            _service.SettingsUpdated += OnSettingsUpdated;
        }

        public override void Stop()
        {
            base.Stop();
            _service.Settings.PropertyChanged -= OnSettingsPropertyChanged;
            _service.SettingsUpdated -= OnSettingsUpdated;
        }

        public ITranslationManager TranslationManager
        {
            get
            {
                return _translationManager;
            }
        }

        public ReadOnlyDictionary<StreamerButton, ICommand<DuringCallFunction>> SetButtonFunctionCommand
        {
            get
            {
                return _setFunctionCommands;
            }
        }

        /// <summary>
        /// Reads the live settings rather than the cache and stores what it reads as the last known
        /// value. An absent button becomes ArgumentException naming "button".
        /// </summary>
        public DuringCallFunction ButtonFunction(StreamerButton button)
        {
            try
            {
                var function = _service.Settings.DuringCallFunctions[button];
                _lastKnownFunctions[button] = function;
                return function;
            }
            catch (KeyNotFoundException)
            {
                throw new ArgumentException("Unknown button", "button");
            }
        }

        public IStreamerConfigurationSettings Settings
        {
            get
            {
                return _service.Settings;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SettingsUpdated;

        private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any settings property other than DuringCallFunctions is ignored.
            if (e.PropertyName != "DuringCallFunctions")
            {
                return;
            }
            foreach (var button in _buttons)
            {
                DuringCallFunction function;
                // A missing entry is treated as default(DuringCallFunction), so this handler never
                // throws for an absent button.
                if (!_service.Settings.DuringCallFunctions.TryGetValue(button, out function))
                {
                    function = default(DuringCallFunction);
                }
                // Each button is raised under its enum name, together with the cached table and
                // the newly read value.
                PropertyChanged.ChangeAndNotify(
                    _lastKnownFunctions, button, function, this, Enum.GetName(typeof(StreamerButton), button));
            }
        }

        private void OnSettingsUpdated(object sender, EventArgs e)
        {
            // Forwards the service event with this view model as the sender.
            SettingsUpdated.Notify(this, e);
        }

        private ReadOnlyDictionary<StreamerButton, ICommand<DuringCallFunction>> CreateSetFunctionCommands()
        {
            var setCommandDict = new Dictionary<StreamerButton, ICommand<DuringCallFunction>>();
            foreach (var button in _buttons)
            {
                // Each lambda captures its own copy, so every command targets the button it was
                // built for.
                var capturedButton = button;
                var translateParams = new CommandDecorator<StreamerButton, DuringCallFunction, DuringCallFunction>.
                    TranslateParams(
                        (DuringCallFunction inFunction, out StreamerButton outButton, out DuringCallFunction outFunction) =>
                        {
                            // The translation passes the function through unchanged and supplies
                            // the fixed button that SetDuringCallFunctionCommand also needs.
                            outFunction = inFunction;
                            outButton = capturedButton;
                        });
                setCommandDict[button] = new CommandDecorator<StreamerButton, DuringCallFunction, DuringCallFunction>(
                    _service.SetDuringCallFunctionCommand, translateParams);
            }
            return new ReadOnlyDictionary<StreamerButton, ICommand<DuringCallFunction>>(setCommandDict);
        }
    }
}
