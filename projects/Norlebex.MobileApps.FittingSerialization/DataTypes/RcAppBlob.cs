/*
 * Protobuf contract for the full fitting blob: software name and version, timestamp, blob version,
 * compatibility info, fitting configuration and one Hi fitting configuration per side. The
 * per-side data is exposed as a SideCollection but serialized as two separate members, tags 6 and
 * 7, whose setters write into that collection, while the private collection setter copies its
 * sides back into the backing fields. Versions pass through SerializableVersion members, tags 3
 * and 5, by implicit conversion.
 */
using ProtoBuf;
using Norlebex.MobileApps.FittingSerialization.Data.DataTypes;
using Norlebex.MobileApps.FittingSerialization.Data.Interfaces;
using Norlebex.MobileApps.FittingSerialization.Data.Utility;

namespace Norlebex.MobileApps.FittingSerialization.DataTypes
{
    [ProtoContract]
    internal sealed class RcAppBlob : IRcAppBlob
    {
        private IHiFittingConfiguration _hiFittingConfigurationLeft;
        private IHiFittingConfiguration _hiFittingConfigurationRight;
        /// <summary>
        /// Created up front so the Left and Right setters have a collection to write into when the
        /// object is built without arguments.
        /// </summary>
        private SideCollection<IHiFittingConfiguration> _hiFittingConfigurationSideCollection = new SideCollection<IHiFittingConfiguration>();

        /// <summary>
        /// The parameterless path, as used for deserialization, starts with a default fitting
        /// configuration and compatibility info that serialized fields then replace.
        /// </summary>
        public RcAppBlob()
        {
            AssignDefaultValues();
        }

        public RcAppBlob(
            string fittingSoftwareName,
            System.Version fittingSoftwareVersion,
            System.DateTime timestamp,
            System.Version rcAppBlobVersion,
            IApplicationCompatibilityInfo applicationCompatibilityInfo,
            SideCollection<IHiFittingConfiguration> hiFittingConfigurations,
            IFittingConfiguration fittingConfiguration)
        {
            FittingSoftwareName = fittingSoftwareName.ArgumentNotNull("fittingSoftwareName");
            FittingSoftwareVersion = fittingSoftwareVersion.ArgumentNotNull("fittingSoftwareVersion");
            Timestamp = timestamp;
            RcAppBlobVersion = rcAppBlobVersion.ArgumentNotNull("rcAppBlobVersion");
            // Goes through the private setter, which also fills the left and right backing fields
            // read by the serialized members.
            HiFittingConfigurations = hiFittingConfigurations.ArgumentNotNull("hiFittingConfigurations");
            FittingConfiguration = fittingConfiguration.ArgumentNotNull("FittingConfiguration");
            ApplicationCompatibilityInfo = applicationCompatibilityInfo.ArgumentNotNull("applicationCompatibilityInfo");
        }

        [ProtoMember(2)]
        public string FittingSoftwareName { get; set; }

        [ProtoMember(4)]
        public System.DateTime Timestamp { get; set; }

        [ProtoMember(8)]
        public IFittingConfiguration FittingConfiguration { get; set; }

        /// <summary>
        /// Has no ProtoMember of its own; on the wire, only tags 6 and 7 carry the per-side
        /// configurations.
        /// </summary>
        public SideCollection<IHiFittingConfiguration> HiFittingConfigurations
        {
            get { return _hiFittingConfigurationSideCollection; }
            private set
            {
                _hiFittingConfigurationSideCollection = value;
                if (_hiFittingConfigurationSideCollection != null)
                {
                    _hiFittingConfigurationLeft = _hiFittingConfigurationSideCollection.ItemLeft;
                    _hiFittingConfigurationRight = _hiFittingConfigurationSideCollection.ItemRight;
                }
            }
        }

        /// <summary>
        /// Get converts the stored SerializableVersion back to a System.Version and set converts
        /// the other way, so 1.4 is stored as 1, 4, -1, -1.
        /// </summary>
        public System.Version FittingSoftwareVersion
        {
            get { return SerializableFittingSoftwareVersion; }
            private set { SerializableFittingSoftwareVersion = value; }
        }

        public System.Version RcAppBlobVersion
        {
            get { return SerializableRcAppBlobVersion; }
            private set { SerializableRcAppBlobVersion = value; }
        }

        [ProtoMember(9)]
        internal IApplicationCompatibilityInfo ApplicationCompatibilityInfo { get; set; }

        /// <summary>
        /// Setting either side updates both the backing field and the matching collection slot,
        /// which keeps HiFittingConfigurations in step during deserialization.
        /// </summary>
        [ProtoMember(6)]
        internal IHiFittingConfiguration HiFittingConfigurationLeft
        {
            get { return _hiFittingConfigurationLeft; }
            set
            {
                _hiFittingConfigurationLeft = value;
                _hiFittingConfigurationSideCollection.ItemLeft = value;
            }
        }

        [ProtoMember(7)]
        internal IHiFittingConfiguration HiFittingConfigurationRight
        {
            get { return _hiFittingConfigurationRight; }
            set
            {
                _hiFittingConfigurationRight = value;
                _hiFittingConfigurationSideCollection.ItemRight = value;
            }
        }

        [ProtoMember(3)]
        internal SerializableVersion SerializableFittingSoftwareVersion { get; set; }

        [ProtoMember(5)]
        internal SerializableVersion SerializableRcAppBlobVersion { get; set; }

        private void AssignDefaultValues()
        {
            FittingConfiguration = new FittingConfiguration();
            ApplicationCompatibilityInfo = new ApplicationCompatibilityInfo();
        }
    }
}
