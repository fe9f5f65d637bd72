/*
 * Exposes the assembly that holds the embedded resources.
 */
using System.Reflection;

namespace Norlebex.MobileApps.Resource
{
    public interface IResourceKeyProvider
    {
        Assembly EmbeddedResourceAssembly { get; }
    }
}
