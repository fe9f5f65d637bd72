/*
 * Serves fitting data from the first fitting description profile of the demo data provider. The
 * constructor loads that profile and derives the per-side instrument configurations and the
 * fitting configuration from it. It then sets the initial fitting-data flag and subscribes to
 * connection-state changes. HasFittingData is true only while the profile reports fitting data and
 * the connection is Connected. Each connection change recomputes it and passes it to
 * FittingUpdated.ChangeAndNotify.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Fitting
{
    public sealed class FittingProvider : IFittingProvider
    {
        private readonly IDeviceConnection _deviceConnection;
        private readonly IDemoDataProvider _dataProvider;

        private ISideCollection<IHiFittingConfiguration> _hiFittingConfigurations;
        private IFittingDescriptionProfile _currentFittingProfile;
        private IFittingConfiguration _fittingConfiguration;

        /// <summary>
        /// Fixed value returned by RcAppBlobVersion; it does not come from the demo data.
        /// </summary>
        private readonly Version _rcAppBlobVersion = new Version("99.99.99");
         /// <summary>
         /// Captured once when the provider is built, so Timestamp returns the same value for the
         /// provider's lifetime.
         /// </summary>
         private readonly DateTime _timeStamp = DateTime.Now;
        private bool _hasFittingData;

        public FittingProvider(IDemoDataProvider dataProvider, IDeviceConnection deviceConnection)
        {
            _deviceConnection = deviceConnection;
            _dataProvider = dataProvider.ArgumentNotNull("dataProvider");
            
            // The profile must load first, because InitializeState reads it. InitializeState
            // writes the field directly, so no FittingUpdated event is raised during construction.
            UpdateFittingProfile();
            InitializeState();
            RegisterForEvents();
        }

        public string FittingSoftwareName
        {
            get { return _currentFittingProfile.FittingDescription.FittingSoftwareName; }
        }

        public Version FittingSoftwareVersion
        {
            get { return _currentFittingProfile.FittingDescription.FittingSoftwareVersion; }
        }

        public DateTime Timestamp 
        {
          get { return _timeStamp; }
        }

        public Sides FittingSides
        {
            get
            {
                // A side counts as fitted when its entry is not null. For example, a left entry
                // with a null right entry fails the first test and returns Sides.Left; two null
                // entries fall through to Sides.None.
                if (HiFittingConfigurations[Side.Left] != null &&
                    HiFittingConfigurations[Side.Right] != null)
                {
                    return Sides.Both;
                }
                if (HiFittingConfigurations[Side.Left] != null)
                {
                    return Sides.Left;
                }
                if (HiFittingConfigurations[Side.Right] != null)
                {
                    return Sides.Right;
                }
                return Sides.None;
            }
        }

        public Version RcAppBlobVersion
        {
            get
            {
                return _rcAppBlobVersion;
            }
        }

        public ISideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get { return _hiFittingConfigurations; }
        }

        public IFittingConfiguration FittingConfiguration
        {
            get { return _fittingConfiguration; }
        }

        public bool HasFittingData 
        {
            get
            {
                return _hasFittingData;
            }
            // The new value goes through FittingUpdated.ChangeAndNotify with an EventArgs<bool>
            // that carries it, so listeners hear about recomputed flags.
            private set { FittingUpdated.ChangeAndNotify(ref _hasFittingData, value, this, new EventArgs<bool>(value)); }
        }

      public event EventHandler<EventArgs<bool>> FittingUpdated;

        private void EnsureFittingDescriptionExists()
        {
            // Gives a specific error for an empty profile set before First() would throw its own
            // InvalidOperationException.
            if (!_dataProvider.FittingDescriptionProfiles.Any())
            {
                throw new InvalidOperationException("Expecting at least one fitting description with demo data.");
            }
        }

      private void UpdateFittingProfile()
      {
            EnsureFittingDescriptionExists();
            
         // Only the first profile is used; the others are ignored.
         _currentFittingProfile = _dataProvider.FittingDescriptionProfiles.First();
         _hiFittingConfigurations = _currentFittingProfile.FittingDescription.HiFittingDescriptions.ToHiFittingConfigurationCollection();
         _fittingConfiguration = _currentFittingProfile.FittingDescription.ExtractFittingConfiguration();
      }

        private void InitializeState()
        {
            _hasFittingData = IsFittingDataAvailable();
        }

        private void RegisterForEvents()
        {
            _deviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
        }

        private bool IsFittingDataAvailable()
        {
            // Both conditions must hold. For example, a profile with HasFittingData true gives
            // false while disconnected and true once the state is Connected.
            return _currentFittingProfile.FittingDescription.HasFittingData &&
                   _deviceConnection.ConnectionState == DeviceConnectionState.Connected;
        }

        private void OnConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            // The event argument is not used; the flag is rebuilt from the current connection
            // state every time.
            HasFittingData = IsFittingDataAvailable();
        }
    }
}
