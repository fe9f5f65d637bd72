/*
 * Carries one accessory configuration from the demo data XML, read by the data contract serializer
 * and handed to the relays as IAccessoryConfigurationDescription. The scalar settings map to
 * required elements in Order 0 to 6. The two button function maps are stored as concrete lists
 * under the element names DialingFunctions and DuringCallFunctions (Order 7 and 8). The interface
 * properties return those same list objects typed as read-only sequences of the interface. Every
 * member is marked IsRequired, so an XML record that lacks any of these nine elements fails to
 * deserialize rather than leaving a property unset.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Communication
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Descriptions.Communication;
    using MobileApps.Model.Streamer.Configuration;

    /// <summary>
    ///     Description for a streamer accessory configuration.
    /// </summary>
    [DataContract]
    public sealed class AccessoryConfigurationDescription : IAccessoryConfigurationDescription
    {
        /// <summary>
        /// Private and empty, so code outside the class cannot build instances. The data contract
        /// serializer creates them without running a constructor and fills the private setters from
        /// the XML elements in their declared Order.
        /// </summary>
        AccessoryConfigurationDescription()
        {
        }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 0)]
        public bool IsConfigurable { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 1)]
        public string PredefinedDialNumber { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 2)]
        public AlertMode AlertMode { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 3)]
        public VoiceAlertLevel VoiceAlertLevel { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 4)]
        public VoiceAlertLanguage VoiceAlertLanguage { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 5)]
        public bool IsCallerIdEnabled { get; private set; }

        /// <inheritdoc />
        [DataMember(IsRequired = true, Order = 6)]
        public bool AreButtonsLocked { get; private set; }

        /// <inheritdoc />
        public IEnumerable<IDialingFunctionDescription> DialingFunctions => DialingFunctionsSerializableProperty;

        /// <inheritdoc />
        public IEnumerable<IDuringCallFunctionDescription> DuringCallFunctions => DuringCallFunctionsSerializableProperty;

        /// <summary>
        ///     Streamer button to dial function map.
        /// </summary>
        [DataMember(Name = "DialingFunctions", IsRequired = true, Order = 7)]
        public List<DialingFunctionDescription> DialingFunctionsSerializableProperty { get; private set; }

        /// <summary>
        ///     Streamer button to during call function map.
        /// </summary>
        [DataMember(Name = "DuringCallFunctions", IsRequired = true, Order = 8)]
        public List<DuringCallFunctionDescription> DuringCallFunctionsSerializableProperty { get; private set; }
    }
}
