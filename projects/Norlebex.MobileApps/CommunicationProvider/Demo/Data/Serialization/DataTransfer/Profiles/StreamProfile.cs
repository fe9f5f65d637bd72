namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Profiles
{
    using System.Runtime.Serialization;
    using Communication;
    using Stream;

    /// <summary>
    ///     Stream profile configuration.
    /// </summary>
    [DataContract(Name = SerializedXmlElementNames.StreamDescriptionProfile.RootElementName)]
    public sealed class StreamProfile : IStreamProfile, ISerializableDemoData
    {
        /// <summary>
        /// The contract name "DemoStreamProfile" is what profile XML must use for
        /// this type; renaming the class is fine, but changing this Name breaks existing data.
        /// </summary>
        StreamProfile()
        {
        }

        /// <summary>
        ///     Flag indicating whether the profile is the first profile in the list.
        /// </summary>
        [DataMember(IsRequired = true, Order = 0)]
        public bool IsDefault { get; private set; }

        /// <summary>
        ///     Demo profile description.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string Description { get; private set; }

        /// <summary>
        ///     Device description.
        /// </summary>
        public Descriptions.Communication.IDeviceDescription DeviceData => DeviceDataSerializedProperty;

        /// <summary>
        ///     Stream query description.
        /// </summary>
        public Descriptions.Stream.IStreamQueryDescription StreamQueryDescription => StreamQueryDescriptionSerializedProperty;

        /// <summary>
        ///     Device description.
        /// </summary>
        [DataMember(Name = "DeviceData", IsRequired = true, Order = 2)]
        public DeviceDescription DeviceDataSerializedProperty { get; private set; }

        /// <summary>
        ///     Stream query description.
        /// </summary>
        [DataMember(Name = "StreamQueryDescription", IsRequired = true, Order = 3)]
        public StreamQueryDescription StreamQueryDescriptionSerializedProperty { get; private set; }
    }
}
