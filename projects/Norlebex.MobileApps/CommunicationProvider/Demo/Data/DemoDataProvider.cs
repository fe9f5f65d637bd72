/*
 * Turns the serialized profile strings from the demo resource provider into typed profile objects,
 * one kind per property. Each getter passes its own cache field by reference to GetProfiles, which
 * deserializes on the first read and stores the resulting list. DeserializeProfiles feeds that
 * list lazily and drops any string the serializer rejects. After the first read, the cached list
 * is returned without touching the resource strings again.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Profiles;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Resource.Demo;
using System.Collections.Generic;
using System.Linq;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data
{
    /// <summary>
    /// Implementation of <see cref="IDemoDataProvider"/>.
    /// </summary>
    public sealed class DemoDataProvider : IDemoDataProvider
    {
        #region Members

        private readonly IDemoResourceProvider _demoResourceProvider;
        private readonly IDemoDataSerializer _dataSerializer;

        /// <summary>
        /// Caches for the deserialized profiles, where null means not loaded yet. A list that came
        /// out empty is still non-null, so it is not loaded again.
        /// </summary>
        private List<FittingDescriptionProfile> _fittingDescriptionProfiles;
        private List<DiscoveryProfile> _discoveryProfiles;
        private List<AccessoryConfigurationProfile> _accessoryConfigurationProfiles;
        private List<StreamProfile> _streamProfiles;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoDataProvider"/> class.
        /// </summary>
        /// <param name="demoResourceProvider">The demo resource provider.</param>
        /// <param name="dataSerializer">The data serializer.</param>
        public DemoDataProvider(IDemoResourceProvider demoResourceProvider, IDemoDataSerializer dataSerializer)
        {
            _demoResourceProvider = Guard.ArgumentNotNull(demoResourceProvider, nameof(demoResourceProvider));
            _dataSerializer = Guard.ArgumentNotNull(dataSerializer, nameof(dataSerializer));
        }

        #endregion

        #region IDemoDataProvider members

        /// <see cref="IDemoDataProvider.FittingDescriptionProfiles"/>
        public IEnumerable<IFittingDescriptionProfile> FittingDescriptionProfiles
        {
            get
            {
                // The field is passed by ref so GetProfiles can fill it on the first read.
                return GetProfiles(ref _fittingDescriptionProfiles, _demoResourceProvider.SerializedFittingDescriptionProfiles);
            }
        }

        /// <see cref="IDemoDataProvider.DiscoveryProfiles"/>
        public IEnumerable<IDiscoveryProfile> DiscoveryProfiles
        {
            get
            {
                return GetProfiles(ref _discoveryProfiles, _demoResourceProvider.SerializedDiscoveryProfiles);
            }
        }

        /// <see cref="IDemoDataProvider.AccessoryConfigurationProfiles"/>
        public IEnumerable<IAccessoryConfigurationProfile> AccessoryConfigurationProfiles
        {
            get
            {
                return GetProfiles(ref _accessoryConfigurationProfiles, _demoResourceProvider.SerializedAccessoryConfigurationProfiles);
            }
        }

        /// <see cref="IDemoDataProvider.StreamProfiles"/>
        public IEnumerable<IStreamProfile> StreamProfiles
        {
            get
            {
                return GetProfiles(ref _streamProfiles, _demoResourceProvider.SerializedStreamProfiles);
            }
        }

        #endregion

        #region Private methods

        private IEnumerable<TProfile> GetProfiles<TProfile>(ref List<TProfile> profiles, IEnumerable<string> serializedProfiles)
            where TProfile : ISerializableDemoData
        {
            // The assignment inside ?? stores the materialized list in the caller's field and also
            // returns it. ToList runs the lazy deserialization once here instead of on every
            // enumeration by the caller.
            return profiles ?? (profiles = DeserializeProfiles<TProfile>(serializedProfiles).ToList());
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the result is enumerated, which happens
        /// inside ToList in GetProfiles.
        /// </summary>
        private IEnumerable<TData> DeserializeProfiles<TData>(IEnumerable<string> serializedProfiles) where TData : ISerializableDemoData
        {
            foreach (var serializedProfile in serializedProfiles)
            {
                TData profile;
                // Strings the serializer cannot read are skipped silently, so three inputs with
                // one bad entry yield a list of two profiles.
                if (_dataSerializer.TryDeserialize(serializedProfile, out profile))
                {
                    yield return profile;
                }
            }
        }

        #endregion
    }
}
