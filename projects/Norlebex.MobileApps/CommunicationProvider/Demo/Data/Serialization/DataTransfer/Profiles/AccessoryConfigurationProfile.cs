/*
 * Data-transfer class read by the demo serializer. The private constructor lets the serializer
 * create instances, and the private setters are filled from required members in order 0 to 2.
 * Serialized data must use the contract name DemoAccessoryConfigurationProfile, not the class
 * name.
 */
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication;
using System.Runtime.Serialization;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Profiles
{
    /// <summary>
    /// Data Transfer type, implementation of <see cref="IAccessoryConfigurationProfile"/>.
    /// </summary>
    [DataContract(Name = "DemoAccessoryConfigurationProfile")]
    public sealed class AccessoryConfigurationProfile : IAccessoryConfigurationProfile, ISerializableDemoData
    {
        #region Ctor

        // For deserialization only
        private AccessoryConfigurationProfile()
        {
            // Nothing to do here
        }

        #endregion

        #region IAccessoryConfigurationProfile members

        /// <see cref="IAccessoryConfigurationProfile.IsDefault"/>
        [DataMember(IsRequired = true, Order = 0)]
        public bool IsDefault { get; private set; }

        /// <see cref="IAccessoryConfigurationProfile.Description"/>
        [DataMember(IsRequired = true, Order = 1)]
        public string Description { get; private set; }

        /// <see cref="IAccessoryConfigurationProfile.AccessoryConfigurationDescription"/>
        public IAccessoryConfigurationDescription AccessoryConfigurationDescription
        {
            // Exposes the concrete serialized member through the interface type. That member is
            // published under the name AccessoryConfigurationDescription, so the data uses the
            // interface's property name while the serializer works with a class it can construct.
            get { return this.AccessoryConfigurationDescriptionSerializedProperty; }
        }

        /// <summary><see cref="AccessoryConfigurationDescription"/></summary>
        [DataMember(Name = "AccessoryConfigurationDescription", IsRequired = true, Order = 2)]
        public AccessoryConfigurationDescription AccessoryConfigurationDescriptionSerializedProperty { get; private set; }

        #endregion
    }
}
