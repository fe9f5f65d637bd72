/*
 * Supplies serialized demo profiles, one sequence each for fitting descriptions, discovery,
 * accessory configuration and streams.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Resource.Demo
{
    public interface IDemoResourceProvider
    {
        IEnumerable<string> SerializedFittingDescriptionProfiles { get; }

        IEnumerable<string> SerializedDiscoveryProfiles { get; }

        IEnumerable<string> SerializedAccessoryConfigurationProfiles { get; }

        IEnumerable<string> SerializedStreamProfiles { get; }
    }
}
