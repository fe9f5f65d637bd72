namespace Norlebex.MobileApps.Resource.Demo
{
    /// <summary>
    /// Provides a method to retrieve resource keys related to demo service usage.
    /// </summary>
    public sealed class DemoResourceKeyProvider : ResourceKeyProviderBase, IDemoResourceKeyProvider
    {
        /// <summary>
        /// This is the folder under the embedded-resource root. Each profile prefix below is placed
        /// inside it, not joined to it as part of the key.
        /// </summary>
        private const string DemoResourceRoot = "Demo";
        private const string FittingDescriptionProfilePrefix = "FittingDescriptionProfiles";
        private const string DiscoveryProfilePrefix = "DiscoveryProfiles";
        private const string AccessoryConfigurationProfilePrefix = "AccessoryConfigurationProfiles";
        private const string StreamProfilePrefix = "StreamProfiles";

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoResourceKeyProvider"/> class.
        /// </summary>
        public DemoResourceKeyProvider()
        {
        }

        /// <summary>
        /// Gets the prefix of the resource keys for the fitting description profiles.
        /// </summary>
        public string FittingDescriptionProfileKeyPrefix
        {
            // Example:
            // "Norlebex.MobileApps.Resource.EmbeddedResources.Demo.FittingDescriptionProfiles".
            // Callers add the rest of a resource name after this prefix.
            get { return GetQualifiedName(FittingDescriptionProfilePrefix, DemoResourceRoot); }
        }

        /// <summary>
        /// Gets the prefix of the resource keys for the discovery profiles.
        /// </summary>
        public string DiscoveryProfileKeyPrefix
        {
            // Result is "Norlebex.MobileApps.Resource.EmbeddedResources.Demo.DiscoveryProfiles".
            get { return GetQualifiedName(DiscoveryProfilePrefix, DemoResourceRoot); }
        }

        /// <summary>
        /// Gets the prefix of the resource keys for the accessory configuration profiles.
        /// </summary>
        public string AccessoryConfigurationProfileKeyPrefix
        {
            get { return GetQualifiedName(AccessoryConfigurationProfilePrefix, DemoResourceRoot); }
        }

        /// <summary>
        /// Gets the prefix of the resource keys for the stream profiles.
        /// </summary>
        public string StreamProfileKeyPrefix
        {
            get { return GetQualifiedName(StreamProfilePrefix, DemoResourceRoot); }
        }
    }
}
