/*
 * Reads embedded resources: it lists the keys under a prefix in an assembly and returns the text
 * of one resource.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Norlebex.MobileApps.Infrastructure.Resources
{
    public interface IResourceManager
    {
        IEnumerable<string> GetEmbeddedResourceKeys(Assembly assembly, string keyPrefix);

        string GetEmbeddedStringResource(Assembly assembly, string key);
    }
}
