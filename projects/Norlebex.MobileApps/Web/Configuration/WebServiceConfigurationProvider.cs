/*
 * Loads the web service configuration once, in the constructor. The serialized text from the
 * resource provider goes through the serializer's TryDeserialize and then an endpoint check, and
 * the result is cached for the WebServiceConfiguration property. Any failure throws
 * InvalidOperationException from the constructor, so an instance exists only when the endpoint is
 * not null, empty or whitespace.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Resource.Web;
using Norlebex.MobileApps.Web.Configuration.Serialization;

namespace Norlebex.MobileApps.Web.Configuration
{
    public sealed class WebServiceConfigurationProvider : IWebServiceConfigurationProvider
    {
        private readonly IWebServiceConfiguration _configuration;

        public WebServiceConfigurationProvider(IWebResourceProvider webResourceProvider, IWebServiceConfigurationSerializer webServiceConfigurationSerializer)
        {
            webResourceProvider.ArgumentNotNull("webResourceProvider");
            webServiceConfigurationSerializer.ArgumentNotNull("webServiceConfigurationSerializer");

            // The resource is read here, so bad configuration fails when the provider is
            // constructed rather than when an endpoint is first used.
            _configuration = DeserializeAndValidateConfiguration(webResourceProvider.SerializedWebServiceConfiguration, webServiceConfigurationSerializer);
        }

        public IWebServiceConfiguration WebServiceConfiguration
        {
            get
            {
                return _configuration;
            }
        }

        private IWebServiceConfiguration DeserializeAndValidateConfiguration(string serializedConfiguration, IWebServiceConfigurationSerializer configurationSerializer)
        {
            IWebServiceConfiguration configuration = DeserializeConfiguration(serializedConfiguration, configurationSerializer);
            EnsureValidConfiguration(configuration);
            return configuration;
        }

        private IWebServiceConfiguration DeserializeConfiguration(string serializedconfiguration, IWebServiceConfigurationSerializer configurationSerializer)
        {
            IWebServiceConfiguration configuration;
            // A false return, which covers malformed XML, becomes an exception here; the
            // serializer has already logged the cause.
            if (!configurationSerializer.TryDeserialize(serializedconfiguration, out configuration))
            {
                throw new InvalidOperationException("Unable to deserialize configuration, verify XML file has valid data only.");
            }
            return configuration;
        }

        private void EnsureValidConfiguration(IWebServiceConfiguration configuration)
        {
            // Whitespace-only values count as missing, and the text is not parsed here, so its
            // format is first tested when a request URI is built from it.
            if (string.IsNullOrWhiteSpace(configuration.SupportVideoServiceEndpoint))
            {
                throw new InvalidOperationException("Expected to find a non-empty SupportVideoServiceEndpoint");
            }
        }
    }
}
