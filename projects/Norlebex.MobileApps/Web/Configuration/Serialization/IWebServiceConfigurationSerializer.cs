namespace Norlebex.MobileApps.Web.Configuration.Serialization
{
    /// <summary>
    /// Serialization of an <see cref="IWebServiceConfiguration"/> instance.
    /// </summary>
    public interface IWebServiceConfigurationSerializer
    {
        /// <summary>
        /// Serialize the provided data object to an XML string.
        /// </summary>
        /// <param name="data">The data object.</param>
        /// <param name="xml">When this method returns, contains the serialized data if the data object was successfully serialized.</param>
        /// <returns>true if data object was successfully serialized otherwise false.</returns>
        bool TrySerialize(IWebServiceConfiguration data, out string xml);

        /// <summary>
        /// Deserializes the provided XML as an <see cref="IWebServiceConfiguration"/> object.
        /// </summary>
        /// <param name="xml">The serialized XML data.</param>
        /// <param name="data">When this method returns, contains the deserialized data object if the XML data could successfully be deserialized.</param>
        /// <returns>true if the XML data could successfully be deserialized otherwise false.</returns>
        bool TryDeserialize(string xml, out IWebServiceConfiguration data);
    }
}
