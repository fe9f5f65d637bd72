/*
 * Demo stream relay whose control calls only log and return completed tasks. Its query calls
 * answer from the first stream profile of the demo data provider. The constructor takes that
 * profile and indexes its stream descriptions by identifier. The query methods then look streams
 * up in that dictionary and convert them to descriptors.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Stream;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Streaming;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Stream
{
    /// <summary>
    /// Implementation of <see cref="IStreamControlRelay"/> and <see cref="IStreamQueryRelay"/>.
    /// </summary>
    public sealed class StreamRelay : RelayBase, IStreamControlRelay, IStreamQueryRelay
    {
        #region Members

        /// <summary>
        /// Keyed by stream identifier and built once in the constructor, so the set of known
        /// streams stays fixed for the lifetime of the relay.
        /// </summary>
        private readonly Dictionary<byte, IStreamDescription> _streamDescriptions;
        private readonly IStreamProfile _activeProfile;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamRelay"/> class.
        /// </summary>
        /// <param name="demoDataProvider">The demo data provider.</param>
        /// <param name="deviceConnection">The device connection.</param>
        public StreamRelay(IDemoDataProvider demoDataProvider, IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            Guard.ArgumentNotNull(demoDataProvider, nameof(demoDataProvider));

            // This must run before CreateStreamDescriptionDictionary, which reads _activeProfile.
            _activeProfile = UpdateStreamProfile(demoDataProvider);
            _streamDescriptions = CreateStreamDescriptionDictionary();
        }

        #endregion

        #region IStreamControlRelay members

        /// <see cref="IStreamControlRelay.ActivateStreamAsync"/>
        public Task ActivateStreamAsync(byte streamIdentifier)
        {
            // Control calls change no stream state; they only log.
            this.LogDemoAction();

            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IStreamControlRelay.DeactivateStreamAsync"/>
        public Task DeactivateStreamAsync()
        {
            this.LogDemoAction();

            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IStreamControlRelay.InitiatePhoneCallActionAsync"/>
        public Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action)
        {
            this.LogDemoAction();

            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IStreamControlRelay.ChangeVolumeAsync"/>
        public Task ChangeVolumeAsync(VolumeDirection volumeDirection)
        {
            this.LogDemoAction();

            return CompletedTaskFactory.CreateCompletedTask();
        }

        #endregion

        #region IStreamQueryRelay methods

        /// <see cref="IStreamQueryRelay.GetInfoForAllStreamsAsync"/>
        public Task<IEnumerable<IStreamDescriptor>> GetInfoForAllStreamsAsync()
        {
            this.LogDemoAction();

            // Select is deferred, so descriptors are created only when the caller enumerates the
            // result, and each enumeration creates new ones. The order is the dictionary's
            // enumeration order, which Dictionary does not guarantee to match the profile's order.
            var descriptors = _streamDescriptions.Values.Select(StreamDescriptionExtensions.ToStreamDescriptor);
            return CompletedTaskFactory.CreateCompletedTask(descriptors);
        }

        /// <see cref="IStreamQueryRelay.GetStreamNameAsync"/>
        public Task<string> GetStreamNameAsync(byte streamIdentifier)
        {
            this.LogDemoAction();

            // An identifier with no stream gives an empty name rather than an error. For example,
            // asking for 7 when only 1 and 2 exist returns string.Empty.
            string streamName = string.Empty;

            if (_streamDescriptions.ContainsKey(streamIdentifier))
            {
                streamName = _streamDescriptions[streamIdentifier].Name;
            }

            return CompletedTaskFactory.CreateCompletedTask(streamName);
        }

        /// <see cref="IStreamQueryRelay.GetInfoForSingleStreamAsync"/>
        public Task<IStreamDescriptor> GetInfoForSingleStreamAsync(byte streamIdentifier)
        {
            this.LogDemoAction();

            // An unknown identifier produces a completed task whose result is null.
            IStreamDescriptor descriptor = null;

            if (_streamDescriptions.ContainsKey(streamIdentifier))
            {
                descriptor = _streamDescriptions[streamIdentifier].ToStreamDescriptor();
            }

            return CompletedTaskFactory.CreateCompletedTask(descriptor);
        }

        #endregion

        #region Private methods

        private IStreamProfile UpdateStreamProfile(IDemoDataProvider demoDataProvider)
        {
            // First throws InvalidOperationException when the provider has no stream profiles,
            // which makes construction fail. Any further profiles are ignored.
            return demoDataProvider.StreamProfiles.First();
        }

        private Dictionary<byte, IStreamDescription> CreateStreamDescriptionDictionary()
        {
            // ToDictionary throws ArgumentException when two descriptions share an identifier,
            // which also aborts construction.
            return _activeProfile.StreamQueryDescription.StreamDescriptions.ToDictionary(k => k.Identifier, v => v);
        }

        #endregion
    }
}
