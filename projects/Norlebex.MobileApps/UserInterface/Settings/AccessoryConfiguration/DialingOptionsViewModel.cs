/*
 * Shows and edits the dialing function assigned to each streamer button, reading from and writing
 * to the streamer configuration service. The constructor fixes the set of buttons, seeds a
 * last-known value for each one and builds one set command per button. Start subscribes to the
 * service settings and Stop removes those handlers, so the two calls must come in pairs. When the
 * settings report that the dialing functions changed, each button's current value is pushed
 * through ChangeAndNotify against the last-known table. ButtonFunction also refreshes that table
 * whenever the view reads a value.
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
    public sealed class DialingOptionsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IStreamerConfigurationService _service;
        private readonly ITranslationManager _translationManager;
        private readonly ReadOnlyDictionary<StreamerButton, ICommand<DialingFunction>> _setFunctionCommands;
        private readonly StreamerButton[] _buttons;

        private readonly Dictionary<StreamerButton, DialingFunction> _lastKnownFunctions =
            new Dictionary<StreamerButton, DialingFunction>();

        public DialingOptionsViewModel(
            IStreamerConfigurationService service,
            ITranslationManager translationManager,
            StreamerButton[] buttons)
        {
            _service = Guard.ArgumentNotNull(service, "service");
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _buttons = Guard.ArgumentNotNull(buttons, "buttons");
            // An empty array is rejected, so every later loop over _buttons has at least one
            // entry. Duplicate buttons are not rejected, but they collapse to a single key in the
            // dictionaries built below.
            if (_buttons.Length == 0)
            {
                throw new ArgumentException("Need at least one button", "buttons");
            }
            _lastKnownFunctions = new Dictionary<StreamerButton, DialingFunction>();
            // Each button starts at default(DialingFunction), the enum value zero, until a value
            // is read or a change arrives.
            foreach (var button in _buttons)
            {
                _lastKnownFunctions[button] = default(DialingFunction);
            }
            // Runs last because CreateSetFunctionCommands reads _buttons and _service, which must
            // already be assigned.
            _setFunctionCommands = CreateSetFunctionCommands();
        }

        public override void Start()
        {
            base.Start();
            // Event subscription adds a handler each time, so calling Start twice without Stop
            // attaches each handler twice and raises every notification twice.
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

        public ReadOnlyDictionary<StreamerButton, ICommand<DialingFunction>> SetButtonFunctionCommand
        {
            get
            {
                return _setFunctionCommands;
            }
        }

        public ICommand<string> SetSpeedDialNumberCommand
        {
            get
            {
                return _service.SetSpeedDialNumberCommand;
            }
        }

        /// <summary>
        /// Reads straight from the service settings rather than from the cache, and records the
        /// result as that button's last known value. A button missing from the settings surfaces as
        /// ArgumentException rather than KeyNotFoundException.
        /// </summary>
        public DialingFunction ButtonFunction(StreamerButton button)
        {
            try
            {
                var function = _service.Settings.DialingFunctions[button];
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
            // Only a change to the whole dialing-function map matters here; every other settings
            // property is ignored.
            if (e.PropertyName != "DialingFunctions")
            {
                return;
            }
            foreach (var button in _buttons)
            {
                DialingFunction function;
                // Unlike ButtonFunction, a button the settings no longer contain is reported as
                // default(DialingFunction) rather than throwing.
                if (!_service.Settings.DialingFunctions.TryGetValue(button, out function))
                {
                    function = default(DialingFunction);
                }
                // The property name passed is the button's enum name, so a view can bind to one
                // entry per button. The last-known table, the button and the new value are handed
                // along as well.
                PropertyChanged.ChangeAndNotify(
                    _lastKnownFunctions, button, function, this, Enum.GetName(typeof(StreamerButton), button));
            }
        }

        private void OnSettingsUpdated(object sender, EventArgs e)
        {
            // Re-raises the service's update with this view model as the sender.
            SettingsUpdated.Notify(this, e);
        }

        private ReadOnlyDictionary<StreamerButton, ICommand<DialingFunction>> CreateSetFunctionCommands()
        {
            var setCommandDict = new Dictionary<StreamerButton, ICommand<DialingFunction>>();
            foreach (var button in _buttons)
            {
                // Copies the loop variable so that each lambda keeps its own button; for example,
                // the command built for the second button always sends the second button.
                var capturedButton = button;
                var translateParams = new CommandDecorator<StreamerButton, DialingFunction, DialingFunction>.
                    TranslateParams(
                        (DialingFunction inFunction, out StreamerButton outButton, out DialingFunction outFunction) =>
                        {
                            // The decorated command takes only a function. This translation adds
                            // the fixed button, turning that one-argument call into the
                            // button-and-function pair that the service command expects.
                            outFunction = inFunction;
                            outButton = capturedButton;
                        });
                setCommandDict[button] = new CommandDecorator<StreamerButton, DialingFunction, DialingFunction>(
                    _service.SetDialingFunctionCommand, translateParams);

            }
            return new ReadOnlyDictionary<StreamerButton, ICommand<DialingFunction>>(setCommandDict);
        }
    }
}
