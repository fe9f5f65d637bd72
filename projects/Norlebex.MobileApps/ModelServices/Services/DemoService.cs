/*
 * Lets the user switch the active communication provider into and out of demo mode through two
 * commands, and mirrors whether demo is active in a settings object. Enabling remembers the
 * provider that was active so disabling can return to it. Settings are refreshed at construction
 * and whenever the manager reports an active provider change, and only an actual change of
 * IsDemoEnabled raises SettingsUpdated and re-evaluates both commands.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.Core.Commands;
using Norlebex.MobileApps.ModelServices.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class DemoService : IDemoService
    {
        private readonly ICommunicationProviderManager _communicationProviderManager;
        private readonly DemoSettings _demoSettings;
        private readonly Command _enabledDemoCommand;
        private readonly Command _disableDemoCommand;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        /// <summary>
        /// Provider to restore on disable; set only by the enable command and never cleared, so it
        /// keeps the last provider that was left for demo.
        /// </summary>
        private CommunicationProviderType? _previousNonDemoProviderType;

        public DemoService(ICommunicationProviderManager communicationProviderManager, IDefaultAnalyticsLogger analyticsLogger)
        {
            _communicationProviderManager = Guard.ArgumentNotNull(communicationProviderManager, "communicationProviderManager");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            _enabledDemoCommand = new Command(EnableDemoCommandExecute, EnableDemoCommandCanExecute);
            _disableDemoCommand = new Command(DisableDemoCommandExecute, DisableDemoCommandCanExecute);

            // The commands must exist before UpdateSettings, since a change there raises
            // CanExecuteChanged on both of them.
            _demoSettings = CreateSettings();
            // Sync IsDemoEnabled with the current provider before subscribing, so a service
            // created while demo is already active reports it from the start.
            UpdateSettings();

            RegisterForEvents();
        }

        public IDemoSettings Settings
        {
            get { return _demoSettings; }
        }

        public event EventHandler SettingsUpdated;

        public ICommand EnableDemoCommand
        {
            get { return _enabledDemoCommand; }
        }

        public ICommand DisableDemoCommand
        {
            get { return _disableDemoCommand; }
        }

        private void OnActiveProviderChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void RegisterForEvents()
        {
            _communicationProviderManager.ActiveProviderChanged += OnActiveProviderChanged;
        }

        private void EnableDemoCommandExecute(object parameter)
        {
            CommunicationProviderType activeProviderType = _communicationProviderManager.ActiveProvider.ProviderType;

            // Already in demo: nothing is logged and the remembered provider is not overwritten
            // with Demo.
            if (activeProviderType == CommunicationProviderType.Demo)
            {
                return;
            }
            
            LogEvent(AnalyticEventLabel.Enable);

            _previousNonDemoProviderType = activeProviderType;

            // Settings and command states are not touched here; they are refreshed only in
            // OnActiveProviderChanged.
            _communicationProviderManager.SetActiveProvider(CommunicationProviderType.Demo);
        }

        private bool EnableDemoCommandCanExecute(object parameter)
        {
            // IsValid is fixed at construction from whether a Demo provider was available then, so
            // without one neither command can ever execute.
            return (_demoSettings.IsValid && !_demoSettings.IsDemoEnabled);
        }

        private void DisableDemoCommandExecute(object parameter)
        {
            // Nothing is remembered when demo was not entered through the enable command, so fall
            // back to the first available provider type that is not Demo.
            if (_previousNonDemoProviderType == null)
            {
                _previousNonDemoProviderType =
                    _communicationProviderManager.AvailableProviders
                        .Select(p => p.ProviderType)
                        .FirstOrDefault(p => p != CommunicationProviderType.Demo);
            }

            LogEvent(AnalyticEventLabel.Disable);

            _communicationProviderManager.SetActiveProvider(_previousNonDemoProviderType.Value);
        }

        private bool DisableDemoCommandCanExecute(object parameter)
        {
            return (_demoSettings.IsValid && _demoSettings.IsDemoEnabled);
        }

        private void RaiseCanExecuteChanged()
        {
            ((IRaiseCanExecuteChanged)EnableDemoCommand).RaiseCanExecuteChanged();
            ((IRaiseCanExecuteChanged)DisableDemoCommand).RaiseCanExecuteChanged();
        }

        private DemoSettings CreateSettings()
        {
            // Validity is decided once here; providers added to the manager later do not change
            // it.
            return new DemoSettings(_communicationProviderManager.AvailableProviders.Any(p => p.ProviderType == CommunicationProviderType.Demo));
        }

        private void UpdateSettings()
        {
            var isDemoEnabled = _communicationProviderManager.ActiveProvider.ProviderType == CommunicationProviderType.Demo;

            if (_demoSettings.Update(isDemoEnabled))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);

                RaiseCanExecuteChanged();
            }
        }

        private void LogEvent(AnalyticEventLabel label)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.ApplicationSettingAdjustment,
                                     AnalyticEventAction.DemoMode,
                                     label,
                                     null);
        }
    }
}
