/*
 * Supplies the embedded-resource name prefix for app version resources, building it through the
 * base class's qualified-name helper.
 */
using Norlebex.MobileApps.Resource.Version;

namespace Norlebex.MobileApps.Resource.Version
{
    public sealed class VersionResourceKeyProvider : ResourceKeyProviderBase, IVersionResourceKeyProvider
    {
        /// <summary>
        /// Passed as the key itself, so it forms the final name segment.
        /// </summary>
        private const string VersionResourceRoot = "Version";

        public VersionResourceKeyProvider()
        {
        }

        public string AppVersionKeyPrefix
        {
            // No folders are passed, so the name is
            // "Norlebex.MobileApps.Resource.EmbeddedResources.Version".
            get { return GetQualifiedName(VersionResourceRoot); }
        }
    }
}
