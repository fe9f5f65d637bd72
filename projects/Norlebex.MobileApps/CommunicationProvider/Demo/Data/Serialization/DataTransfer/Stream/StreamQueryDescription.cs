/*
 * Wraps the demo data's list of streams. The required StreamDescriptions element deserializes into
 * a concrete list, which the interface property returns unchanged as
 * IEnumerable<IStreamDescription>.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Demo.Data.Serialization.DataTransfer.Stream
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Descriptions.Stream;

    /// <summary>
    ///     List of stream descriptions.
    /// </summary>
    [DataContract]
    public sealed class StreamQueryDescription : IStreamQueryDescription
    {
        /// <summary>
        /// Private, so this type is only ever created by the serializer.
        /// </summary>
        StreamQueryDescription()
        {
        }

        /// <inheritdoc />
        public IEnumerable<IStreamDescription> StreamDescriptions => StreamDescriptionsSerializedProperty;

        /// <summary>
        ///     List of stream descriptions.
        /// </summary>
        [DataMember(Name = "StreamDescriptions", IsRequired = true, Order = 0)]
        public List<StreamDescription> StreamDescriptionsSerializedProperty { get; private set; }
    }
}
