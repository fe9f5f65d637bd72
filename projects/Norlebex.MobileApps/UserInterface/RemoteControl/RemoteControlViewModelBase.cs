using System;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.RemoteControl
{
    /// <summary>
    /// Base view model for all remote control view models.
    /// </summary>
    public abstract class RemoteControlViewModelBase : Common.ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The translation manager (<see cref="RemoteControlViewModelBase.TranslationManager"/>).
        /// </summary>
        private readonly ITranslationManager _translationManager;

        /// <summary>
        /// The connection service.
        /// </summary>
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Used only from Start, to refresh the connection banner whenever this view model becomes
        /// active.
        /// </summary>
        private readonly IConnectionNotificationService _connectionNotificationService;

        // ITranslationManager is expected to be relatively view-model-specific (i.e. ask localization for more specific
        // text which might be combined by view model)
        /// <summary>
        /// Gets the translation manager.
        /// </summary>
        /// <value>The translation manager.</value>
        public ITranslationManager TranslationManager { get { return _translationManager; } }
        /// <summary>
        /// Occurs when [connection failed].
        /// </summary>
        public event EventHandler<Core.Common.Events.EventArgs<ConnectionFailure>> ConnectionFailed;
        /// <summary>
        /// Occurs when the connection state changes
        /// </summary>
        public event EventHandler ConnectionStateChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The mute settings
        /// </summary>
        private readonly ISideCollection<IMuteSettings> _muteSettings = new SideCollection<IMuteSettings>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControlViewModelBase"/> class.
        /// </summary>
        /// <param name="translationManager">The translation manager.</param>
        /// <param name="connectionService">The connection service.</param>
        /// <param name="connectionNotificationService">The connection notification service.</param>
        /// <param name="muteService">The mute service.</param>
        protected RemoteControlViewModelBase(ITranslationManager translationManager, IConnectionService connectionService
            , IConnectionNotificationService connectionNotificationService, IMuteService muteService)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");
            _connectionNotificationService = Guard.ArgumentNotNull(connectionNotificationService, "connectionNotificationService");
            Guard.ArgumentNotNull(muteService, "muteService");

            // Fills one mute-settings entry per side that Sides.Both expands to, so every side key
            // is set before any derived class reads the collection.
            foreach (Side side in SidesExtensions.ToSide(Sides.Both))
            {
                _muteSettings[side] = muteService.GetSettings(side);
            }
        }

        #region Overrides of ViewModelBase

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public override void Start()
        {
            // The banner is checked before the handlers are attached, so the screen reflects the
            // current state even if no change event follows.
            base.Start();
            _connectionNotificationService.CheckConnectionState();
            // Handlers are attached only while started; Stop removes them again so a stopped view
            // model receives no connection events.
            RegisterEvents();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            // Must remove the same two handlers RegisterEvents added, otherwise the connection
            // service keeps this view model alive and keeps raising its events.
            UnregisterEvents();
        }

        /// <summary>
        /// Implemented by derived classes to determine which sides are relevant for the given context.
        /// </summary>
        /// <returns>Sides.</returns>
        protected abstract Sides SidesToCheck();

        #endregion

        /// <summary>
        /// Gets the connection service.
        /// </summary>
        /// <value>The connection service.</value>
        protected IConnectionService ConnectionService
        {
            get { return _connectionService; }
        }

        /// <summary>
        /// Called when a property value changes. Use this method to raise <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged.Notify(this, propertyName);
        }

        private void OnConnectionFailed(object sender, Core.Common.Events.EventArgs<ConnectionFailure> e)
        {
            ConnectionFailed.Notify(this, e);
        }

        private void OnConnectionSettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Settings raises PropertyChanged for many properties; only ConnectionState is
            // forwarded as ConnectionStateChanged.
            if (e.PropertyName == "ConnectionState")
            {
                // Connection state has been updated
                ConnectionStateChanged.Notify(this, e);
            }
        }

        private void RegisterEvents()
        {
            _connectionService.ConnectionFailed += OnConnectionFailed;
            // Subscribes to the Settings object as it is at start; UnregisterEvents reads Settings
            // again, so both calls must see the same instance.
            _connectionService.Settings.PropertyChanged += OnConnectionSettingsChanged;
        }

        private void UnregisterEvents()
        {
            _connectionService.ConnectionFailed -= OnConnectionFailed;
            _connectionService.Settings.PropertyChanged -= OnConnectionSettingsChanged;
        }
    }
}
